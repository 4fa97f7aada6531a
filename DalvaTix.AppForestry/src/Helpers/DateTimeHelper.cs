/*
 * Extension giving a DateTime a fixed year-month-day, 24-hour text form, used for the contract's
 * XML dates.
 */
using System;

namespace DalvaTix.AppForestry.Helpers
{
    public static class DateTimeHelper
    {
        public static string DateTimeFormat(this DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
