/*
 * Date helpers.
 */
using System;

namespace DALogic.DateAndTime
{
    public static class DateHelper
    {
        /// <summary>
        /// Same date, time of day replaced.
        /// </summary>
        public static DateTime ChangeTime(DateTime date, int hours, int minutes, int seconds, int milliseconds)
        {
            return new DateTime(date.Year, date.Month, date.Day, hours, minutes, seconds, milliseconds, date.Kind);
        }
    }
}
