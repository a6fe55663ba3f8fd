/*
 * Time field: times from Start to End every Interval minutes (only the time of day of Start/End counts).
 */
using System;

namespace FormMakerLogic.Model
{
    public class TimeFieldData : AFormFieldData
    {
        public bool Vorgabeloeschen { get; set; }
        public string Vorgabewert { get; set; } = "";
        public int Interval { get; set; } = 30;
        public bool ReadOnly { get; set; }
        public string Groesse { get; set; } = "";
        public DateTime Start { get; set; } = DateTime.Today.AddHours(8);
        public DateTime End { get; set; } = DateTime.Today.AddHours(18);
    }
}
