// Stand-in for OpenNETCF.WindowsMobile's BaseRadio, RadioDevice and Radios (the wireless manager of
// Windows Mobile), compiled into the program beside its own BluetoothRadio/PhoneRadio/WiFiRadio.
// The handheld's radios switch at once when their state is set.
namespace OpenNETCF.WindowsMobile
{
    /// <summary>
    /// One radio as the wireless manager lists it.
    /// </summary>
    public class RadioDevice
    {
        internal RadioDevice(string deviceName, string displayName, RadioState state)
        {
            DeviceName = deviceName;
            DisplayName = displayName;
            State = state;
        }

        public string DeviceName { get; private set; }
        public string DisplayName { get; private set; }
        internal RadioState State { get; set; }
    }

    public abstract class BaseRadio : IRadio
    {
        private readonly RadioDevice _device;

        internal BaseRadio(RadioDevice device, Radios parent)
        {
            _device = device;
            Parent = parent;
        }

        public Radios Parent { get; private set; }
        public abstract RadioType RadioType { get; }
        public string DeviceName { get { return _device.DeviceName; } }
        public string DisplayName { get { return _device.DisplayName; } }

        public RadioState RadioState
        {
            get { lock (_device) return _device.State; }
            set { lock (_device) _device.State = value; }
        }
    }

    /// <summary>
    /// The radios of the device: phone, Wi-Fi and Bluetooth, all switched on at start.
    /// </summary>
    public class Radios
    {
        private static readonly Radios Instance = new Radios();
        private readonly PhoneRadio _phone;
        private readonly WiFiRadio _wifi;
        private readonly BluetoothRadio _bluetooth;

        private Radios()
        {
            _phone = new PhoneRadio(new RadioDevice("RIL1:", "Phone", RadioState.On), this);
            _wifi = new WiFiRadio(new RadioDevice("WLAN1:", "Wi-Fi", RadioState.On), this);
            _bluetooth = new BluetoothRadio(new RadioDevice("BTD0:", "Bluetooth", RadioState.On), this);
        }

        public static PhoneRadio PhoneRadio { get { return Instance._phone; } }
        public static WiFiRadio WiFiRadio { get { return Instance._wifi; } }
        public static BluetoothRadio BluetoothRadio { get { return Instance._bluetooth; } }
    }
}
