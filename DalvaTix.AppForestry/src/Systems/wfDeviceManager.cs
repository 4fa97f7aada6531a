/*
 * Wraps the handheld's hardware for the rest of the app: device serial number, vibration, GPS,
 * phone, WiFi and Bluetooth radio power, battery level, backlight, idle-suspend control, a tap
 * sound and forced power-off. The static constructor reads the manufacturer string once and binds
 * the serial, vibrate and GPS delegates to one of three sources: a scanner-based serial with a
 * model prefix, the wfDeviceManagerHoneywell60S SysInfo calls, or, for any unrecognized device,
 * wfDeviceManagerNautizX3. The public methods only invoke those delegates. Radio changes go
 * through OpenNETCF's Radios class under a shared lock and are polled until the new state shows or
 * five seconds pass, and most are skipped unless the matching SavePower option is on. Backlight
 * and suspend settings are written to the registry and then announced through named system events
 * so they are reloaded; RestoreBrightness writes back what SetMaxBrightness last saved.
 */
using Microsoft.Win32;
using Microsoft.WindowsMobile.Status;
using OpenNETCF.WindowsMobile;
using System;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Properties;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;

namespace DalvaTix.AppForestry.Systems
{
    static internal class wfDeviceManager
    {
        #region Consts
        // Power State Constants
        private const int POWER_STATE_ON = 0x00010000;      // On
        /// <summary>
        /// PowerOff passes POWER_STATE_OFF as the requested state and POWER_FORCE as the option
        /// flag to SetSystemPowerState.
        /// </summary>
        private const int POWER_STATE_OFF = 0x00020000;     // No Power
        private const int POWER_STATE_SUSPEND = 0x00200000; // Suspended
        private const int POWER_FORCE = 0x00001000;

        // Driver states, set via the Reset comand
        private const int POWER_STATE_RESET = 0x00800000;   // Hard Reset (4 seconds)
        #endregion

        #region Variables
        /// <summary>
        /// Lock shared by SetPhonePower, SetWifiPower, EnablePhonePower and EnableWifiPower, so
        /// only one radio change and its polling wait runs at a time.
        /// </summary>
        private static readonly  object _power = new object();
        /// <summary>
        /// Device-specific actions bound once by the static constructor; the public wrappers only
        /// invoke them. GPS power and vibration stay no-ops unless the fallback branch is taken.
        /// </summary>
        private static readonly Action<bool> _setGPSPower;
        private static readonly Action<int> _vibrate;
        private static readonly Func<string> _getSerial;
        /// <summary>
        /// The WiFi state readers are always bound to the Windows Mobile SystemState properties,
        /// whatever the manufacturer.
        /// </summary>
        private static readonly Func<bool> _getWiFiStatePowerOn;
        private static readonly Func<bool> _getWiFiStateConnected;
        #endregion

        #region Tap Sound

        /// <summary>
        /// Built during type initialization from the embedded TapSound resource bytes, and reused
        /// by every PlaySoundTap call.
        /// </summary>
        private static readonly SoundPlayer TapSoundPlayer = new SoundPlayer(new MemoryStream(Resources.TapSound));

        #endregion

        #region Constructor

        /// <summary>
        /// Выбор реализации по производителю устройства
        /// </summary>
        static wfDeviceManager()
        {
            // Runs once, on first use of the class. The manufacturer string is upper-cased so the
            // Contains checks match regardless of case, and the first matching branch wins.
            string manufacturer = MineZa.Barcode.Device.GetManufacturerInfo();
            manufacturer = manufacturer.ToUpper();

            // Defaults: GPS and vibration do nothing and WiFi state comes from SystemState. Only
            // the final fallback branch replaces the first two.
            _setGPSPower = powerState => { };
            _vibrate = mSecInt => { };
            _getWiFiStateConnected = () => SystemState.WiFiStateConnected;
            _getWiFiStatePowerOn = () => SystemState.WiFiStatePowerOn;

            // Each branch picks the serial source. Scanner-based models read the scanner's serial
            // and tag it with a three-letter prefix through GetScannerSerial.
            if (manufacturer.Contains("HONEYWELL") && manufacturer.Contains("60S"))
            {
                _getSerial = wfDeviceManagerHoneywell60S.InternalGetSerial;
            }
            else if (manufacturer.Contains("NAUTIZ_X4"))
            {
                _getSerial = () => GetScannerSerial("NX4");
            }
            else if (manufacturer.Contains("INTERMEC") && manufacturer.Contains("CS40"))
            {
                _getSerial = () => GetScannerSerial("CS4");
            }
            else if (manufacturer.Contains("POINTMOBILE"))
            {
                _getSerial = () => GetScannerSerial("PM6");
            }
            else if (manufacturer.Contains("MOTOROLA") && manufacturer.Contains("MC45"))
            {
                _getSerial = () => GetScannerSerial("MC4");
            }
            else if (manufacturer.Contains("DEVICEEMULATOR"))
            {
                // The emulator is accepted only when the DeviceEmulator option is true. Otherwise
                // the exception escapes the static constructor, and the runtime reports it as a
                // TypeInitializationException on this and every later use of the class.
                if (wfSystem.ReadOption<bool>("wfDeviceManager", "DeviceEmulator", false))
                    _getSerial = () => GetScannerSerial("MDE");
                else
                    throw new NotSupportedException();
            }
            else
            {
                // Any manufacturer not matched above gets the SharpEx.dll implementations for GPS
                // power, vibration and serial.
                _setGPSPower = wfDeviceManagerNautizX3.InternalSetGPSPower;
                _vibrate = wfDeviceManagerNautizX3.InternalVibrate;
                _getSerial = wfDeviceManagerNautizX3.InternalGetSerial;
            }
        }

        /// <summary>
        /// Серийный номер из сканера в формате "XXX-00000 0000"
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private static string GetScannerSerial(string prefix)
        {
            // Takes the last nine characters of the scanner serial and splits them five plus four
            // behind the prefix. With prefix "NX4" and serial "AB1234567890", the tail is
            // "234567890" and the result is "NX4-23456 7890".
            string serial = wfScannerManager.FuncSerialNumber();
            if (!string.IsNullOrEmpty(serial) && serial.Length >= 9)
            {
                // A serial that is null, empty or shorter than nine characters is returned
                // unchanged, without the prefix.
                serial = serial.Substring(serial.Length - 9, 9);
                serial = String.Format("{0}-{1} {2}", prefix, serial.Substring(0, 5), serial.Substring(5, 4));
            }
            return serial;
        }

        #endregion


        #region Over acers from dll

        /// <summary>
        /// SYSTEM_POWER_STATUS_EX is a class, so the instance is marshaled by reference and the
        /// native call fills its fields in place. Passing fUpdate as true asks for fresh driver
        /// values rather than cached ones.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetSystemPowerStatusEx")]
        extern static private uint GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

        /// <summary>
        /// 	The SYSTEM_POWER_STATUS_EX structure contains information about the power status of the system.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SYSTEM_POWER_STATUS_EX
        {
            /// <summary>
            /// The AC power status.
            /// </summary>
            public byte ACLineStatus = 0;
            /// <summary>
            /// 	The battery charge status.
            /// </summary>
            public byte BatteryFlag = 0;
            /// <summary>
            /// 	Percentage of full battery charge remaining. This member can be a value in the range 0 to 100, or 255 if status is unknown.
            /// </summary>
            public byte BatteryLifePercent = 0;
            /// <summary>
            /// The reserved bytes keep the sequential layout in step with the native structure;
            /// removing or reordering any field shifts every value after it.
            /// </summary>
            public byte Reserved1 = 0;
            /// <summary>
            /// 	The number of seconds of battery life remaining, or 0xFFFFFFFF if remaining seconds are unknown.
            /// </summary>
            public uint BatteryLifeTime = 0;
            /// <summary>
            /// 		The number of seconds of battery life when at full charge, or 0xFFFFFFFF if full lifetime is unknown.
            /// </summary>
            public uint BatteryFullLifeTime = 0;
            public byte Reserved2 = 0;
            /// <summary>
            /// 	Backup battery flags.
            /// </summary>
            public byte BackupBatteryFlag = 0;
            /// <summary>
            /// 	Backup battery life percentage.
            /// </summary>
            public byte BackupBatteryLifePercent = 0;
            public byte Reserved3 = 0;
            /// <summary>
            /// 	Backup battery life time in seconds.
            /// </summary>
            public uint BackupBatteryLifeTime = 0;
            /// <summary>
            /// 	Backup battery full life time in seconds.
            /// </summary>
            public uint BackupBatteryFullLifeTime = 0;
        }

        /// <summary>
        /// One shared buffer, overwritten on every BatteryLifePercent read.
        /// </summary>
        private static readonly SYSTEM_POWER_STATUS_EX PowerStatus = new SYSTEM_POWER_STATUS_EX();

        /// <summary>
        /// 	Gets the remaining battery life, in percent of full battery life.
        /// </summary>
        static public int BatteryLifePercent
        {
            get
            {
                // A return of 1 is taken as success. Any other return yields -1, which callers
                // must tell apart from the 0 to 100 range and the 255 "unknown" value the field
                // itself can carry.
                if (GetSystemPowerStatusEx(PowerStatus, true) == 1)
                {
                    return PowerStatus.BatteryLifePercent;
                }
                else
                    return -1;
            }
        }


        [DllImport("coredll.dll", EntryPoint = "SetPowerRequirement")]
        extern private static IntPtr SetPowerRequirement(string pvDevice, Int32 deviceState, Int32 deviceFlags,
            IntPtr pvSystemState, Int32 stateFlags);

        /// <summary>
        /// Declared with SetLastError, so the Win32 error code of a failing call can be read
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetSystemPowerState", SetLastError = true)]
        extern private static int SetSystemPowerState(string psState, Int32 StateFlags, Int32 Options);

        /// <summary>
        /// Restarts the system idle countdown; IdleReset calls it from the DontSleep timer.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset", SetLastError = true)]
        extern private static void SystemIdleTimerReset();

        #endregion

        #region API Level Two

        /// <summary>
        /// Проверка доступности интернета
        /// </summary>
        /// <returns></returns>
        static public bool CheckInternet()
        {
            // The sync service URL comes from the app.ws/url option, falling back to the built-in
            // address. Only its host is used by the probe.
            Uri uri = new Uri(wfSystem.ReadOption<string>("app.ws", "url", "http://sync.service.example"));
            // A first Setup call, whose result and exceptions are ignored, gives the GPRS
            // connection a chance to come up before the TCP probe.
            try
            {
                GprsConnection.Setup(uri, false);
            }
            catch
            {
            }

            try
            {
                // Reachability is tested by opening and at once closing a TCP connection to the
                // host on port 80, whatever scheme or port the URL carries.
                using (new TcpClient(uri.DnsSafeHost, 80))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // If the probe fails, the answer falls back to what GprsConnection.Setup reports;
                // an exception there as well means no internet.
                try
                {
                    return GprsConnection.Setup(uri, false);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// WiFi включен
        /// </summary>
        static public bool WiFiStatePowerOn
        {
            get { return _getWiFiStatePowerOn(); }
        }

        /// <summary>
        /// WiFi подключен
        /// </summary>
        static public bool WiFiStateConnected
        {
            get { return _getWiFiStateConnected(); }
        }

        /// <summary>
        /// Initialize APIs and wireless sources availability.
        /// </summary>
        static public void Init()
        {
        }

        /// <summary>
        /// GetSerial
        /// </summary>
        /// <returns></returns>
        static public string GetSerial()
        {
            // Every call records the device-derived serial in the Serial plain option. It then
            // returns OverrideSerial, passing the device serial as the fallback value.
            string serial = _getSerial();
            wfSystem.WritePlainOption("wfDeviceManager", "Serial", serial);
            return wfSystem.ReadPlainOption("wfDeviceManager", "OverrideSerial", serial);
        }

        /// <summary>
        /// Вибрация
        /// </summary>
        /// <param name="mSecInt"></param>
        static public void Vibrate(int mSecInt)
        {
            _vibrate(mSecInt);
        }

        /// <summary>
        /// Включение/выключение GPS
        /// </summary>
        /// <param name="powerState"></param>
        static public void SetGPSPower(bool powerState)
        {
            // Outside the fallback device branch this is a no-op; inside it, the call is further
            // gated by the SavePower/GPS option.
            _setGPSPower(powerState);
        }

        /// <summary>
        /// Выключение\включение интернета
        /// </summary>
        /// <param name="PowerState"></param>
        static public void SetInternetPower(bool PowerState)
        {
            // Phone first, then WiFi. Each call checks its own SavePower option, so either may be
            // skipped independently.
            SetPhonePower(PowerState);
            SetWifiPower(PowerState);
        }

        /// <summary>
        /// Включить интернет
        /// </summary>
        static public void EnableInternetPower()
        {
            // Unlike SetInternetPower, both enable calls ignore the SavePower options and always
            // try to switch the radios on.
            EnablePhonePower();
            EnableWifiPower();
        }

        /// <summary>
        /// Вкл./Выкл. все
        /// </summary>
        /// <param name="PowerState"></param>
        static public void SetAllPower(bool PowerState)
        {
            // Turning the phone off already switches GPS off inside SetPhonePower, so with false
            // GPS is asked to power off twice.
            SetPhonePower(PowerState);
            SetWifiPower(PowerState);
            SetGPSPower(PowerState);
        }

        #endregion

        #region API Native

        /// <summary>
        /// Выкл./Вкл. GSM/CDMA
        /// </summary>
        /// <param name="powerState"></param>
        static public void SetPhonePower(bool powerState)
        {
            //Проверяем установлена ли опция "экономия энергии"
            bool _powerSave = (bool)wfSystem.ReadOption<bool>("SavePower", "Phone", false);
            // With SavePower/Phone unset or false the radio is left alone: the option enables this
            // method rather than describing the wanted state.
            if (!_powerSave)
                return;

            lock (_power)
            {
                // При выключении GPS тоже должен пропасть.
                RadioState _newState = (RadioState)(powerState ? 1 : 0);
                PhoneRadio _pradio = Radios.PhoneRadio;
                // A device without a phone radio returns here, without touching GPS.
                if (_pradio == null) return;

                // The state is requested first and then confirmed by polling; the cast maps true
                // to 1 and false to 0.
                _pradio.RadioState = _newState;

                // Polls every 500 ms for up to 5000 ms, ten checks at most. If the radio has not
                // reached the state by then, the method continues anyway and reports nothing.
                int msTimeOut = 5000;
                // Each check re-reads Radios.PhoneRadio instead of the cached _pradio, so it sees
                // the radio's current reported state.
                while (Radios.PhoneRadio.RadioState != _newState && msTimeOut > 0)
                {
                    Thread.Sleep(500);
                    msTimeOut -= 500;
                }

                // При выключении GPS тоже должен пропасть.
                if (!powerState)
                    SetGPSPower(false);
            }
        }

        /// <summary>
        /// Выкл./Вкл. WiFI
        /// </summary>
        /// <param name="powerState"></param>
        static public void SetWifiPower(bool powerState)
        {
            //Проверяем установлена ли опция "экономия энергии"
            bool _powerSave = (bool)wfSystem.ReadOption<bool>("SavePower", "WiFi", false);
            // Gated by SavePower/WiFi the same way the phone is gated by SavePower/Phone.
            if (!_powerSave)
                return;

            lock (_power)
            {
                RadioState _newState = (RadioState)(powerState ? 1 : 0);
                WiFiRadio _wradio = Radios.WiFiRadio;
                if (_wradio == null) return;

                // Same request-then-poll pattern as SetPhonePower, but switching WiFi off has no
                // effect on GPS.
                _wradio.RadioState = _newState;
                int msTimeOut = 5000;
                while (Radios.WiFiRadio.RadioState != _newState && msTimeOut > 0)
                {
                    Thread.Sleep(500);
                    msTimeOut -= 500;
                }

							}
        }

        /// <summary>
        /// Включить GSM/CDMA
        /// </summary>
        static public void EnablePhonePower()
        {
            // Fixed to true, so this behaves as SetPhonePower(true) without the SavePower/Phone
            // check, still serialized on the shared lock.
            bool powerState = true;
            lock (_power)
            {
                // При выключении GPS тоже должен пропасть.
                RadioState _newState = (RadioState)(powerState ? 1 : 0);
                PhoneRadio _pradio = Radios.PhoneRadio;
                if (_pradio == null) return;

                _pradio.RadioState = _newState;

                int msTimeOut = 5000;
                while (Radios.PhoneRadio.RadioState != _newState && msTimeOut > 0)
                {
                    Thread.Sleep(500);
                    msTimeOut -= 500;
                }

                // При выключении GPS тоже должен пропасть.
                if (!powerState)
                    SetGPSPower(false);
            }
        }

        /// <summary>
        /// Включить WiFi
        /// </summary>
        static public void EnableWifiPower()
        {
            // Fixed to true: the same as SetWifiPower(true) but without the SavePower/WiFi check.
            bool powerState = true;
            lock (_power)
            {
                RadioState _newState = (RadioState)(powerState ? 1 : 0);
                WiFiRadio _wradio = Radios.WiFiRadio;
                if (_wradio == null) return;

                _wradio.RadioState = _newState;
                int msTimeOut = 5000;
                while (Radios.WiFiRadio.RadioState != _newState && msTimeOut > 0)
                {
                    Thread.Sleep(500);
                    msTimeOut -= 500;
                }

							}
        }

        /// <summary>
        /// Включить Bluetooth
        /// </summary>
        public static void SetBluetoothPowerOn()
        {
            // Not gated by any SavePower option and not taken under the radio lock. It asks for
            // RadioState.On and polls for up to five seconds in 500 ms steps.
            BluetoothRadio _bradio = Radios.BluetoothRadio;
            if (_bradio == null)return;
            _bradio.RadioState = RadioState.On;
            int msTimeOut = 5000;

            while(Radios.BluetoothRadio.RadioState!=RadioState.On && msTimeOut>0)
            {
                Thread.Sleep(500);
                msTimeOut -= 500;
            }
        }

        internal static void PlaySoundTap()
        {
            // Plays the cached tap sound from the shared player.
            TapSoundPlayer.Play();
        }

        /// <summary>
        /// Выключение устройства
        /// </summary>
        /// <returns></returns>
        internal static int PowerOff()
        {
            // Asks the power manager for the off state with the force flag and no state name, and
            // returns the native result unchanged.
            return SetSystemPowerState(null, wfDeviceManager.POWER_STATE_OFF, wfDeviceManager.POWER_FORCE);
        }

        #endregion

        #region wfDeviceManager - Nautiz X3 realization

        /// <summary>
        /// Implementation bound for any manufacturer the static constructor does not recognize;
        /// every call goes to a SharpEx.dll export.
        /// </summary>
        private static class wfDeviceManagerNautizX3
        {
            #region Dll Imports

            /// <summary>
            /// Serial number function
            /// </summary>
            /// <param name="Serial"></param>
            /// <returns></returns>
            [DllImport("SharpEx.dll")]
            extern private static bool GetDeviceSerial(char[] Serial);

            /// <summary>
            /// Power On the GPS function
            /// </summary>
            /// <returns></returns>
            [DllImport("SharpEx.dll")]
            extern private static bool GPSPowerOn();

            /// <summary>
            /// Power Off the GPS function
            /// </summary>
            /// <returns></returns>
            [DllImport("SharpEx.dll")]
            extern private static bool GPSPowerOff();

            /// <summary>
            /// Vibrator ON
            /// </summary>
            [DllImport("SharpEx.dll")]
            extern private static void VibratorPowerOn();

            /// <summary>
            /// Vibrator OFF
            /// </summary>
            [DllImport("SharpEx.dll")]
            extern private static void VibratorPowerOff();

            #endregion

            #region Methods

            internal static string InternalGetSerial()
            {
                // The native call fills a 100-character buffer. Unused slots stay NUL and are
                // trimmed, so a call that writes nothing yields an empty string.
                char[] InnerSerial = new char[100];
                GetDeviceSerial(InnerSerial);
                String Serial = new string(InnerSerial);
                // NUL characters are removed from both ends first, then ordinary whitespace.
                Serial = Serial.Trim(new char[] { '\0' }).Trim();
                return Serial;
            }

            internal static void InternalSetGPSPower(bool powerState)
            {
                //Проверяем установлена ли опция "экономия энергии"
                bool _powerSave = (bool)wfSystem.ReadOption<bool>("SavePower", "GPS", false);
                // Skipped entirely unless SavePower/GPS is true, even when the caller asks to
                // switch GPS off.
                if (!_powerSave)
                    return;

                if (powerState)
                {
                    SetPhonePower(true); // Телефон нужни для работы GPS
                    GPSPowerOn();
                    // After the native call, the GPSPower registry value is set to 257 when
                    // switching on and to 0 when switching off.
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Innoteletek\GPS", "GPSPower", 257);
                }
                else
                {
                    GPSPowerOff();
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Innoteletek\GPS", "GPSPower", 0);
                }

            }

            internal static void InternalVibrate(int mSecInt)
            {
                // Blocks the calling thread for mSecInt milliseconds between switching the motor
                // on and off. Zero gives an on-off pulse with no wait, and a negative value other
                // than -1 makes Thread.Sleep throw.
                VibratorPowerOn();
                System.Threading.Thread.Sleep(mSecInt);
                VibratorPowerOff();
            }

            #endregion
        }
        #endregion 

        #region wfDeviceManager - Honeywell realization

        /// <summary>
        /// Implementation bound by the first branch of the static constructor; only the serial
        /// number is device-specific here.
        /// </summary>
        private static class wfDeviceManagerHoneywell60S
        {
            #region Functions
            internal static string InternalGetSerial()
            {
                // Parses the hex serial, re-renders it as a decimal string, and keeps its last
                // nine digits split five plus four. Hex "499602D2" is 1234567890, its tail is
                // "234567890", and the result is "S60-23456 7890".
                String Serial = long.Parse(GetSerialNumber(), NumberStyles.HexNumber).ToString(CultureInfo.InvariantCulture);

                // Needs at least nine decimal digits, since a shorter number makes Substring
                // throw. An empty serial from GetSerialNumber already makes long.Parse throw
                // FormatException.
                Serial = Serial.Substring(Serial.Length - 9);
                return String.Format("S60-{0} {1}", Serial.Substring(0, 5), Serial.Substring(5, 4));
            }

            /// <summary>
            /// Получаем серийный номер из системных функций Honeywell
            /// </summary>
            /// <returns></returns>
            static private string GetSerialNumber()
            {
                string value = string.Empty;
                // The extended serial is asked for first. If that succeeds but returns an empty
                // string, the plain serial is requested, and empty is returned only if that second
                // request fails.
                if (RequestSysInfo(SYS_INFO_ENUM.SYS_GET_MFG_SERIAL_NUM_EX, ref value) == (int)SYS_INFO_RET_CODE.SYS_INFO_SUCCESS)
                {
                    if (string.CompareOrdinal(string.Empty, value) == 0 && RequestSysInfo(SYS_INFO_ENUM.SYS_GET_MFG_SERIAL_NUM, ref value) != (int)SYS_INFO_RET_CODE.SYS_INFO_SUCCESS)
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // A failed extended request returns empty at once, without trying the plain
                    // one.
                    return string.Empty;
                }
                // Trimmed so surrounding blanks do not reach the hex parse.
                return value.Trim();
            }

            /// <summary>
            /// Honeywell SysInfo RetCode
            /// </summary>
            private enum SYS_INFO_RET_CODE : int
            {
                /// <summary>
                /// Codes returned by RequestSysInfo; only SYS_INFO_SUCCESS, which is zero, is
                /// tested.
                /// </summary>
                SYS_INFO_SUCCESS = 0,
                SYS_INFO_NOT_SUPPORTED,
                SYS_INFO_NOT_INITIALIZED,
                SYS_INFO_ALREADY_INITIALIZED,
                SYS_INFO_INIT_FAILED,
                SYS_INFO_THREAD_CREATE_FAILED,
                SYS_INFO_THREAD_ALREADY_RUNNING,
                SYS_INFO_THREAD_NOT_RUNNING
            };

            /// <summary>
            /// Перечень свойств honeywell
            /// </summary>
            private enum SYS_INFO_ENUM : int
            {
                /// <summary>
                /// Each member's implicit value is its position, starting at 0, and that integer is
                /// what the native call receives. Inserting or reordering members therefore changes
                /// which item is requested.
                /// </summary>
                SYS_GET_FLASH_SIZE,
                SYS_GET_KEYBOARD_TYPE,
                SYS_GET_KEYBOARD_FIRMWARE_VER_MAJOR,
                SYS_GET_HARDWARE_REV,
                SYS_GET_KEYBOARD_FIRMWARE_VER_MINOR,
                SYS_GET_SCANNER_TYPE,
                SYS_GET_KEYBOARD_FIRMWARE_VER_SUFFIX,
                SYS_GET_KEYBOARD_FIRMWARE_VER_DATE,
                SYS_GET_KEYBOARD_FIRMWARE_VER_TIME,
                SYS_GET_FLASH_ARCH,
                SYS_GET_CPU_FREQ_MHZ,
                SYS_GET_WIFI_DATA,
                SYS_GET_BT_DATA,
                SYS_5V_OUTPUT_ENABLE,
                SYS_5V_OUTPUT_DISABLE,
                SYS_SET_SERIAL_DEBUG_MODE,
                SYS_GET_BOOTLOADER_VER_MAJOR,
                SYS_GET_BOOTLOADER_VER_MINOR,
                SYS_GET_BOOTLOADER_VER_SUFFIX,
                SYS_GET_BOOTLOADER_VER_DATE,
                SYS_GET_BOOTLOADER_VER_TIME,
                SYS_GET_BOOTLOADER_LOCALE,
                SYS_GET_IPL_VER_MAJOR,
                SYS_GET_IPL_VER_MINOR,
                SYS_GET_IPL_VER_SUFFIX,
                SYS_GET_IPL_VER_DATE,
                SYS_GET_IPL_VER_TIME,
                SYS_GET_IPL_LOCALE,
                SYS_GET_XLDR_VER_MAJOR,
                SYS_GET_XLDR_VER_MINOR,
                SYS_GET_XLDR_VER_SUFFIX,
                SYS_GET_XLDR_VER_DATE,
                SYS_GET_XLDR_VER_TIME,
                SYS_GET_MFG_DATE,
                SYS_GET_TOUCHPANEL_TYPE,
                SYS_GET_SPEC_PARTNO,
                SYS_GET_MFG_MODEL_NUM,
                SYS_GET_DISPLAY_TYPE,
                SYS_GET_MFG_SERIAL_NUM_EX,
                SYS_GET_MFG_PART_NUM_EX,
                SYS_GET_ODM_TRACKING_NUM,
                SYS_GET_CONFIG_NUM,
                SYS_GET_MFG_MODEL_NUM_STR,
                SYS_GET_CUST_SERIAL_NUM,
                SYS_GET_UPS_SERIAL_NUM,
                SYS_GET_KERNEL_VER_MAJOR,
                SYS_GET_KERNEL_VER_MINOR,
                SYS_GET_KERNEL_VER_SUFFIX,
                SYS_GET_KERNEL_VER_DATE,
                SYS_GET_KERNEL_VER_TIME,
                SYS_GET_LCD_PARAMETERS,
                SYS_GET_LCD_DEFAULT_CONTRAST,
                SYS_GET_MAX_OS_SIZE,
                SYS_GET_LCD_PANEL_TYPE,
                SYS_SUSPEND,
                SYS_GET_MFG_IMAGER_DATA,
                SYS_ENABLE_ISR_INFO,
                SYS_DISABLE_ISR_INFO,
                SYS_GET_ISR_INFO,
                SYS_GET_KERNEL_LOCALE,
                SYS_GET_KERNEL_SIZE,
                SYS_COLD_BOOT,
                SYS_COLD_BOOT_NO_WELCOME,
                SYS_FACTORY_RESET,
                SYS_GET_RESET_REASON,
                SYS_BLUETOOTH_BAUD,
                SYS_GET_RADIO_MASK,
                SYS_SET_RADIO_MASK,
                SYS_CLR_RADIO_MASK,
                SYS_REBOOT,
                SYS_QUERY_RADIO_TYPE,
                SYS_SET_RADIO_TYPE,
                SYS_GET_LICENSE_KEY,
                SYS_GET_WAKE_SOURCE,
                SYS_GET_CPLD_VER,
                SYS_GET_SBOOT_VER_MAJOR,
                SYS_GET_SBOOT_VER_MINOR,
                SYS_GET_SBOOT_VER_SUFFIX,
                SYS_GET_SBOOT_VER_DATE,
                SYS_GET_SBOOT_VER_TIME,
                SYS_GET_HARDWARE_STATE,
                SYS_GET_NANDFLASH_TYPE,
                SYS_GET_PROCESSOR_INFO,
                SYS_GET_MFG_SERIAL_NUM,
                SYS_GET_MFG_PART_NUM,
                SYS_GET_MFG_CPLD_VER,
                SYS_SET_POWER_OFF,
                SYS_INFO_MAX
            };

            /// <summary>
            /// Запрос
            /// </summary>
            /// <param name="sysInfo"></param>
            /// <param name="lpInBuf"></param>
            /// <param name="nInBufSize"></param>
            /// <param name="lpOutBuf"></param>
            /// <param name="nOutBufSize"></param>
            /// <returns></returns>
            [DllImport("DeviceAPI.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            private static extern Int32 RequestSysInfo(SYS_INFO_ENUM sysInfo, IntPtr lpInBuf, Int32 nInBufSize, IntPtr lpOutBuf, Int32 nOutBufSize);

            /// <summary>
            /// Запрос
            /// </summary>
            /// <param name="info"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            private static int RequestSysInfo(SYS_INFO_ENUM info, ref string value)
            {
                try
                {
                    // A 1024-byte buffer is pinned so its address stays fixed while native code
                    // writes into it; no input buffer is passed.
                    var data = new byte[1024];
                    GCHandle dataHandle = GCHandle.Alloc(data, GCHandleType.Pinned);

                    IntPtr destBytes = dataHandle.AddrOfPinnedObject();
                    int result = 0;
                    result = RequestSysInfo(info, IntPtr.Zero, 0, destBytes, data.Length);
                    // A failure code is returned as is, and value keeps whatever the caller passed
                    // in.
                    if (result != (int)SYS_INFO_RET_CODE.SYS_INFO_SUCCESS)
                    {
                        return result;
                    }
                    // Bytes are read back from the pinned address into the array before decoding.
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = Marshal.ReadByte(destBytes, i);
                    }
                    // Decoded as UTF-16, so the buffer holds up to 512 characters. Trailing NUL
                    // characters, the single char in new char[1], are trimmed.
                    value = System.Text.Encoding.Unicode.GetString(data, 0, data.Length).TrimEnd(new char[1]);

                    // Unpins the buffer once the text has been decoded.
                    if (dataHandle.IsAllocated)
                    {
                        dataHandle.Free();
                    }
                }
                catch (Exception)
                {
                    // Exceptions are rethrown unchanged to the caller.
                    throw;
                }
                return (int)SYS_INFO_RET_CODE.SYS_INFO_SUCCESS;
            }
            #endregion
        }

        #endregion

        #region Back light control

        /// <summary>
        /// Brightness values saved by SetMaxBrightness and written back by RestoreBrightness; both
        /// stay 0 until SetMaxBrightness runs.
        /// </summary>
        static int _ACBrightNess;
        static int _BrightNess;
        static public void SetMaxBrightness()
        {
            //Сохраняем текущую яркость
            _ACBrightNess = (int)Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "ACBrightNess", 7);
            _BrightNess = (int)Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", 7);

            // The current values are saved before this check, with 7 used when a value is missing.
            // RestoreBrightness can therefore restore them whether or not the maximum was applied.
            if (wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.BrightnessControl, false))
            {
                // Both AC and battery brightness are written as 10 and then 11, and tap-to-light
                // is enabled for both power sources.
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "ACBrightNess", 10);
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", 10);
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "ACBrightNess", 11);
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", 11);
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BacklightOnTap", 1);
                Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "ACBacklightOnTap", 1);
                // Setting the named BackLightChangeEvent makes the backlight settings just written
                // be reloaded.
                DoAutoResetEvent(@"BackLightChangeEvent");
            }
        }

        static public void RestoreBrightness()
        {
            // Writes back whatever SetMaxBrightness last saved and signals the same event so the
            // change takes effect.
            Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "ACBrightNess", _ACBrightNess);
            Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\Backlight", "BrightNess", _BrightNess);
            DoAutoResetEvent(@"BackLightChangeEvent");
        }
        #endregion

        #region Don't sleep
        public static bool DontSleep(bool DontSleepState)
        {
            if (DontSleepState)
            {
                // Disposes any timer left from an earlier call first, so repeated DontSleep(true)
                // calls keep a single timer. That inner call also writes the normal timeouts,
                // which the lines below overwrite.
                DontSleep(false);
								// Fires immediately and then every 30 seconds, resetting the
								// system idle countdown each time.
								IdleTimer = new System.Threading.Timer(new TimerCallback(IdleReset), null, 0, 30000);
                // Sets zero suspend timeouts for AC and battery. The
                // PowerManager/ReloadActivityTimeouts event then makes the power manager re-read
                // them.
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Power\Timeouts", "ACSuspendTimeout", 0);
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Power\Timeouts", "BattSuspendTimeout", 0);
                
                DoAutoResetEvent(@"PowerManager/ReloadActivityTimeouts");
                return true;
            }
            else
            {
                // Restores settings only when a timer exists, that is after DontSleep(true). The
                // battery suspend timeout becomes 60 and the AC one stays 0.
                if (IdleTimer != null)
                {
                    IdleTimer.Dispose();
                    IdleTimer = null;
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Power\Timeouts", "ACSuspendTimeout", 0);
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Power\Timeouts", "BattSuspendTimeout", 60);
                    
                    DoAutoResetEvent(@"PowerManager/ReloadActivityTimeouts");
                }
                // Both paths return true, so the result carries no success information.
                return true;
            }
        }

        /// <summary>
        /// Kept in a static field so the timer stays referenced and is not collected while sleep is
        /// suppressed.
        /// </summary>
        private static System.Threading.Timer IdleTimer;
        /// <summary>
        /// Timer callback; it runs on a thread-pool thread and ignores its state argument.
        /// </summary>
        private static void IdleReset(object state)
        {
            SystemIdleTimerReset();
        }
        #endregion

        #region DLLS

        /// <summary>
        /// Function codes passed to EventModify; only EVENT_SET is used here.
        /// </summary>
        private enum EventFlags
        {
            EVENT_PULSE = 0x00000001,
            EVENT_RESET = 0x00000002,
            EVENT_SET = 0x00000003
        }

        [DllImport("coredll.dll", SetLastError = true)]
        private extern static IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll")]
        private extern static bool EventModify(IntPtr hEvent, int func);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Creates or opens the named auto-reset event, sets it once to wake whatever waits on that
        /// name, then closes this handle.
        /// </summary>
        private static void DoAutoResetEvent(string eventString)
        {
            IntPtr hPSL = CreateEvent(IntPtr.Zero, false, false, eventString);
            EventModify(hPSL, (int)EventFlags.EVENT_SET);
            CloseHandle(hPSL);
        }

        #endregion
    }
}
