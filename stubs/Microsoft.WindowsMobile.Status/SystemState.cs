// Stand-in for Microsoft.WindowsMobile.Status (SystemState) of Windows Mobile: the handheld has its
// Wi-Fi on and connected and its phone radio on a home network with full signal.
namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        public static bool WiFiStatePowerOn { get { return true; } }
        public static bool WiFiStateConnected { get { return true; } }
        public static bool PhoneRadioPresent { get { return true; } }
        public static bool PhoneRadioOff { get { return false; } }
        public static bool PhoneNoSim { get { return false; } }
        public static bool PhoneBlockedSim { get { return false; } }
        public static bool PhoneInvalidSim { get { return false; } }
        public static bool PhoneNoService { get { return false; } }
        public static bool PhoneHomeService { get { return true; } }
        public static int PhoneSignalStrength { get { return 100; } }
    }
}

// Radio.cs imports this namespace; nothing from it is used.
namespace Microsoft.WindowsMobile.Configuration
{
    internal static class ConfigurationManager
    {
    }
}
