// Stands in for the missing wfMath: commercial rounding of volumes and prices.
using System;

namespace DalvaTix.AppForestry.Systems
{
    public static class wfMath
    {
        /// <summary>
        /// Rounds half away from zero (2.5 gives 3), unlike the banker's rounding of Math.Round.
        /// </summary>
        public static decimal Round(decimal value, int decimals = 0)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Drops the digits after the given number of decimals (1.239 with 2 gives 1.23).
        /// </summary>
        public static decimal Truncate(decimal value, int decimals)
        {
            decimal factor = 1;
            for (int i = 0; i < decimals; i++) factor *= 10;
            return Math.Truncate(value * factor) / factor;
        }
    }
}
