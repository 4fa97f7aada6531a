// Stand-in for Resco.Location.GeoPosition (Resco MobileForms Toolkit): a GPS fix.
using System;
using System.Globalization;

namespace Resco.Location
{
    /// <summary>
    /// ToString ignores the format and puts latitude and longitude, six invariant decimals each,
    /// around separator.
    /// </summary>
    public enum eGPSFormat { DDD }

    public class GeoPosition
    {
        public GeoPosition(double latitude, double longitude, DateTime timeStamp, bool isValid)
        {
            Latitude = latitude;
            Longitude = longitude;
            TimeStamp = timeStamp;
            IsValid = isValid;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public bool IsValid { get; private set; }

        // DDD: decimal degrees, latitude then longitude joined by separator.
        public string ToString(eGPSFormat format, string separator)
        {
            return Latitude.ToString("0.000000", CultureInfo.InvariantCulture) + separator + Longitude.ToString("0.000000", CultureInfo.InvariantCulture);
        }
    }
}
