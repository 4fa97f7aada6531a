// Stand-in for Resco.Location.GPS (Resco MobileForms Toolkit). The receiver is a loopback source:
// the last "lat;lon" line of the file named by GPS_SOURCE (default /tmp/appforestry-gps.txt),
// polled once a second; no file or no readable line means no fix.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Resco.Location.GPS
{
    /// <summary>
    /// Start polls once a second on a timer thread and clears the last key, so the first poll
    /// always reports. After that, PositionChanged is raised only when the position, the file's
    /// write time or the validity changes.
    /// </summary>
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(GeoPosition position)
        {
            Position = position;
        }

        public GeoPosition Position { get; private set; }
    }

    public class GpsDevice
    {
        private Timer timer;
        private string last;

        public event EventHandler<PositionChangedEventArgs> PositionChanged;

        public static GpsDevice Create()
        {
            return new GpsDevice();
        }

        public void Start()
        {
            last = null;
            if (timer == null) timer = new Timer(Poll, null, 0, 1000);
        }

        public void Stop()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        private void Poll(object state)
        {
            GeoPosition pos = Read();
            string key = pos.IsValid ? pos.ToString(eGPSFormat.DDD, ";") + pos.TimeStamp.Ticks : "";
            if (key == last) return;
            last = key;
            EventHandler<PositionChangedEventArgs> handler = PositionChanged;
            if (handler != null) handler(this, new PositionChangedEventArgs(pos));
        }

        private static GeoPosition Read()
        {
            string path = Environment.GetEnvironmentVariable("GPS_SOURCE");
            if (string.IsNullOrEmpty(path)) path = "/tmp/appforestry-gps.txt";
            try
            {
                string[] lines = File.ReadAllLines(path);
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    string[] parts = lines[i].Split(';');
                    double lat, lon;
                    if (parts.Length >= 2 && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                        && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
                        return new GeoPosition(lat, lon, File.GetLastWriteTimeUtc(path), true);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return new GeoPosition(0, 0, DateTime.UtcNow, false);
        }
    }
}
