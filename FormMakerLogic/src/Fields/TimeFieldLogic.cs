/*
 * The times a time field offers: from start to end (both included) every interval minutes,
 * 24-hour or with AM/PM, each followed by the additional label (e.g. "h") when there is one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FormMakerLogic.DataFormats;

namespace FormMakerLogic.Fields
{
    public class TimeFieldLogic
    {
        private readonly TimeSpan _start;
        private readonly TimeSpan _end;
        private readonly int _interval;
        private readonly bool _amPm;
        private readonly string _additionalLabel;

        public TimeFieldLogic(TimeSpan start, TimeSpan end, int interval, bool amPm, string additionalLabel)
        {
            _start = start;
            _end = end;
            _interval = interval;
            _amPm = amPm;
            _additionalLabel = additionalLabel;
        }

        public IEnumerable<string> GenerateTimeList()
        {
            var list = new List<string>();
            for (TimeSpan t = _start; t <= _end; t = t.Add(TimeSpan.FromMinutes(_interval)))
            {
                string time = DateTime.Today.Add(t).ToString(_amPm ? TimeFormats.AMPM : TimeFormats.H24, CultureInfo.InvariantCulture);
                list.Add(string.IsNullOrEmpty(_additionalLabel) ? time : time + " " + _additionalLabel);
                if (_interval <= 0)
                {
                    // no interval: the start time only
                    break;
                }
            }
            return list;
        }
    }
}
