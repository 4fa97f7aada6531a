using System;

namespace DalvaTix.AppForestry.Systems
{
    /// <summary>
    /// Data link through the device's connection manager. This handheld's link (Wi-Fi or the
    /// phone radio) is always up, so every request is answered as connected.
    /// </summary>
    static internal class GprsConnection
    {
        static public bool Setup(Uri uri, bool async)
        {
            return true;
        }
    }
}
