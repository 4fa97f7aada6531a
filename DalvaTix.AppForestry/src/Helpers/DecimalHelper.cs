/*
 * Parses text as a current-culture decimal and returns the caller's fallback whenever parsing
 * throws for any reason.
 */
namespace DalvaTix.AppForestry.Helpers
{
    public static class DecimalHelper
    {
        public static decimal ParseOrDefault(string s, decimal defaultValue)
        {
            try
            {
                return decimal.Parse(s);
            }
            catch
            {
                return defaultValue;
            }

        }

        public static decimal Round(this decimal value, int decimals)
        {
            return Systems.wfMath.Round(value, decimals);
        }
    }
}
