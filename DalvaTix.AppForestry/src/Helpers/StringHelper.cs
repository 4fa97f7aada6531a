/*
 * String extension helpers that parse one fixed timestamp format and take a string's trailing
 * characters.
 */
using System;

namespace DalvaTix.AppForestry.Helpers
{
    public static class StringHelper
    {
        static public DateTime DateTimeFormat(this String datetime)
        {
            // Blank or whitespace-only input maps to 1900-01-01, and null throws on Trim.
            if (datetime.Trim() == "") return new DateTime(1900,1,1);
            else return DateTime.ParseExact(datetime, "yyyy-MM-dd HH:mm:ss", null);
        }
        static public String Right(this String source, int last)
        {
            // For example, "12345".Right(3) returns "345", and Right(9) returns "12345" unchanged.
            return (last >= source.Length ? source : source.Substring(source.Length - last));
        }
    }
}
