/*
 * Formats a date with the given pattern under the device's current culture.
 */
using System;

namespace DalvaTix.AppForestry.Systems.Printer
{
    internal static class wfUtils
    {
        public static string ToString(DateTime date, string format)
        {
            return date.ToString(format);
        }
    }
}
