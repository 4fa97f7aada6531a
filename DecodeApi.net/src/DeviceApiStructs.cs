// Stand-in for the device SDK's structures that CDeviceApi passes by size to DeviceApiGet/Set
// (own layouts; stubs/native/PM_DeviceApi.c reports these calls as not supported).
using System.Runtime.InteropServices;

namespace DecodeApi.net
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order, which fixes the size and offsets the
    /// native call sees; reordering or adding a field changes both.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BT_PAIR
    {
        /// <summary>
        /// A managed array of any length other than 8 fails to marshal.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Address;
        /// <summary>
        /// ByValTStr reserves the last of the SizeConst characters for the terminator, so a longer
        /// name is cut to MAX_PATH - 1 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CDeviceApi.MAX_PATH)]
        public string Name;
        /// <summary>
        /// By the same rule, at most 15 characters of the PIN survive marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string PinCode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct IMAGEINFO_T
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Version;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Date;
        public uint Size;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BATTERY_INFO
    {
        public uint Percent;
        public uint Voltage;
        /// <summary>
        /// Signed, unlike the other battery fields, so it can carry values below zero.
        /// </summary>
        public int Temperature;
        public uint Status;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BATTERY_THRESHOLD
    {
        public uint Low;
        public uint Critical;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KEYBD_PROGRAMMABLE_KEY
    {
        public uint Key;
        public uint VirtualKey;
        public uint Modifiers;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SENSOR_OPERATION_MODE_T
    {
        public uint Mode;
        public uint Interval;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BUZZER_SOUND
    {
        public uint Frequency;
        public uint Duration;
        public uint Volume;
    }
}
