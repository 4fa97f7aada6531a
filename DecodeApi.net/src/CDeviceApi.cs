/*
 * Wraps one native device library in a single class whose many small methods each build a numeric
 * API index and forward it to one of two exported entry points. Every index is a hardware group
 * from DEVICE_API_GROUP in the upper 16 bits, ORed with a per-operation sub-index in the lower 16.
 * A setter and getter for the same setting share one index and differ only in whether DeviceApiSet
 * or DeviceApiGet is called. Setters pass either a scalar in n or a caller buffer with its size;
 * getters give the library a caller-owned pointer to write into. The constructor runs
 * DeviceApiInit first and Close releases the library; GetSerialNumber is the only method that
 * allocates and decodes its own buffer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace DecodeApi.net
{
     /// <summary>
     /// Declared unsafe because GetSerialNumber pins a managed array with fixed and takes its
     /// address. Every other member works with IntPtr values that the caller must allocate, pin or
     /// free. Apart from GetSerialNumber and aDeviceApiGetVersion, methods return the library's
     /// bool result unchanged.
     /// </summary>
     public unsafe class CDeviceApi
    {
        /// <summary>
        /// Buffer size, in the library's own unit, that the string getters report for caller
        /// buffers such as module names, keymap IDs and addresses. Any buffer passed to those
        /// methods must be at least this large. 260 matches the usual Windows path-length limit.
        /// </summary>
        public const int MAX_PATH = 260;
        /// <summary>
        /// Start of the range Windows reserves for private window message numbers; used here only
        /// to derive WM_GYR_MOTION_INT.
        /// </summary>
        public const int WM_USER  = 0x0400;
        /// <summary>
        /// Works out to 0x0400 + 0x7979 = 0x7D79 (32121). It is public, so a window procedure can
        /// compare incoming message numbers against it; this class never reads it.
        /// </summary>
        public const int WM_GYR_MOTION_INT = (WM_USER + 0x7979);
       
        /// <summary>
        /// True when DeviceApiInit succeeded in the constructor. No method checks it, so callers
        /// should test it after construction before calling anything else. A false value means the
        /// library has already been deinitialized again.
        /// </summary>
        public bool bDeviceApi;
        /// <summary>
        /// Set from aDeviceApiGetVersion only when initialization succeeded; otherwise it keeps its
        /// default of zero.
        /// </summary>
        private UInt32 dwVersion;

        /// <summary>
        /// Must succeed before any other library call; the constructor calls it once per instance.
        /// </summary>
        [DllImport("PM_DeviceApi.dll")]
        public static extern bool DeviceApiInit( );
        /// <summary>
        /// Called by Close, and by the constructor after a failed init.
        /// </summary>
        [DllImport("PM_DeviceApi.dll")]
        public static extern bool DeviceApiDeinit( );
        /// <summary>
        /// Common setter entry point. dwApiIndex picks the operation, and p with size describe an
        /// optional input buffer (null and 0 when unused). n carries one scalar value, or a
        /// selector such as a sensor type, when no buffer is needed.
        /// </summary>
        [DllImport("PM_DeviceApi.dll")]
        public static extern bool DeviceApiSet(UInt32 dwApiIndex, IntPtr p, UInt32 size, UInt32 n);
        /// <summary>
        /// Common getter entry point. It takes the same first four arguments as DeviceApiSet plus
        /// pn, a caller-supplied pointer the library writes a result into. Buffer reads pass null
        /// for pn, and scalar reads pass a null buffer with size 0. The string getters use both: a
        /// MAX_PATH buffer plus a value returned in pn.
        /// </summary>
        [DllImport("PM_DeviceApi.dll")]
        public static extern bool DeviceApiGet(UInt32 dwApiIndex, IntPtr p, UInt32 size, UInt32 n, IntPtr pn);

        
        /// <summary>
        /// Each new instance makes its own DeviceApiInit call, and each Close makes its own
        /// DeviceApiDeinit call.
        /// </summary>
        public CDeviceApi()
        {
            bDeviceApi = DeviceApiInit();
            // The version is read only after a successful init, so a failed instance keeps
            // dwVersion at zero.
            if (bDeviceApi)
            {
                dwVersion = aDeviceApiGetVersion();
            }
            else
            {
                // On failure the library is deinitialized at once. bDeviceApi set to false is the
                // only sign of the failure; no exception is thrown.
                DeviceApiDeinit();
            }
        }

        ~CDeviceApi()
        {

        }

        /// <summary>
        /// 关闭设备接口类.尽量手动调用来关闭接口.
        /// </summary>
        public void Close()
        {
            // The finalizer above is empty, so this is the only place where a successfully
            // initialized instance calls DeviceApiDeinit. If Close is never called, that call
            // never happens for the instance.
            DeviceApiDeinit();
        }
        /// <summary>
        /// Api Get/Set Group Define. API组定义
        /// </summary>

        #region Api Get/Set Group Define. API组定义

        enum DEVICE_API_GROUP
        {
            /// <summary>
            /// Each group value fills the upper 16 bits and leaves the lower 16 free for a
            /// per-operation sub-index. For example, eKeybdApi | 0x0008 gives 0x00070008, the
            /// trigger-type index. The values must match what the native library expects, so
            /// renumbering a member changes which operation every method in that group calls.
            /// </summary>
            eDeviceApiBase = 0x00000000,
            eDeviceFeatureApi = 0x00010000,
            eDeviceHardwareApi = 0x00020000,
            eDeviceInfoApi = 0x00030000,
            eDeviceApiSet = 0x00040000,
            ePowerApi = 0x00050000,
            eTouchApi = 0x00060000,
            eKeybdApi = 0x00070000,
            eDisplayApi = 0x00080000,
            ePhoneApi = 0x00090000,
            eGpsApi = 0x000A0000,
            eWlanApi = 0x000B0000,
            eBluetoothApi = 0x000C0000,
            eBuzzerApi = 0x000E0000,
            eVibratorApi = 0x000F0000,
            eLedApi = 0x00100000,
            eSensorApi = 0x00110000,
            eAudioApi = 0x00140000,
            /// <summary>
            /// Has no explicit initializer, so it takes the next value after eAudioApi, which is
            /// 0x00140001.
            /// </summary>
            BUTT,
        };

        #endregion

        /// <summary>
        /// Get the version of DLL.  获取dll版本号
        /// </summary>
        /// <returns></returns>
        #region Get the version of DLL.  获取dll版本号
        public UInt32 aDeviceApiGetVersion()
        {
            // Returns a fixed constant compiled into this class; the native library is not
            // queried.
            UInt32 version;
            version = 0x01020100;
            return version;
        }
        #endregion

        /// <summary>
        /// Api Get/Set Function Define. API函数定义
        /// </summary>

        #region Device API Function Define. 设备API函数定义

        /// <summary>
        /// 设备功能函数
        /// </summary>
        #region 设备功能函数

        #region Device Feature.  设备功能相关
        /// <summary>
        /// 重启设备.
        /// 
        /// </summary>
        /// <returns></returns>
        public  bool aDeviceReboot()
        {
            // Casting a group to int and ORing it with a literal yields a positive compile-time
            // constant, which is why it converts implicitly to the UInt32 parameter. A
            // non-constant int index would need an explicit cast. Here 0x00010000 | 0x0001 =
            // 0x00010001, sent with no buffer and n = 0.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceFeatureApi) | 0x0001, 
                                    (IntPtr)null, 0, 0);
        }

        #endregion

        #region Display Feature.  显示相关
        /// <summary>
        /// 设置显示方向.
        /// DISPLAY_ORIENTATION_0: 手持. 以XScanner3所在的方向作为左右(前后)方向.
        /// DISPLAY_ORIENTATION_90： 扫描. XScanner3的右方向是左右方向.
        /// DISPLAY_ORIENTATION_180: 底部朝前手持.
        /// DISPLAY_ORIENTATION_270: XScanner3头部朝前扫描.
        /// </summary>
        /// <param name="dwDisplayOrientation"></param>
        /// <returns></returns>
        public bool aDisplaySetOrientation(UInt32 dwDisplayOrientation)
        {
            // The orientation value travels in n and the buffer is null. This class has no getter
            // for orientation.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceFeatureApi) | 0x0002, 
                                    (IntPtr)null, 0, dwDisplayOrientation);
        }


        #endregion

        #region Taskbar Related. 任务栏相关
        /// <summary>
        /// 启用/禁用任务栏显示
        /// </summary>
        /// <param name="dwShow"></param>
        /// <returns></returns>
        public  bool aTaskbarSetShow(UInt32 dwShow)
        {
            // The setter and the getter below both use 0x00010003; only the entry point called
            // separates writing n from reading into pdwShow.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceFeatureApi) | 0x0003, 
                                    (IntPtr)null, 0, dwShow);
        }
        /// <summary>
        /// pdwShow must point to writable caller-owned memory for the library to fill through pn.
        /// Passing IntPtr.Zero hands the library a null output pointer.
        /// </summary>
        public  bool aTaskbarGetShow(IntPtr pdwShow)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceFeatureApi) | 0x0003, 
                                    (IntPtr)null, 0, 0, pdwShow);
        }

        #endregion
        #endregion

        #region 设备信息函数

        /// <summary>
        ///  设备硬体相关
        /// </summary>
        #region Device Hardware Related.设备硬体相关

        /// <summary>
        /// Gets the device hardware version information.  获得设备硬件版本号
        /// </summary>
        /// <param name="pdwHardwareVersion">The pdw hardware version.</param>
        /// <returns></returns>
        public  bool aDeviceGetHardwareVersion(IntPtr pdwHardwareVersion)
        {
            // The hardware getters at sub-indices 0x0009 to 0x000C each read a single value
            // through the last pointer and send no buffer.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x0009, (IntPtr)null,
                                    0, 0, pdwHardwareVersion);

        }
        public bool aDeviceGetHardwareModel(IntPtr pdwHardwareModel)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000A, (IntPtr)null, 
                                    0, 0, pdwHardwareModel);
        }

        public  bool aDeviceGetCpldVersion(IntPtr pVersion)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000B, (IntPtr)null, 
                                    0, 0, pVersion);
        }

        public  bool aDeviceGetCpldMinorVersion(IntPtr pVersion)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000C, (IntPtr)null, 
                                    0, 0, pVersion);
        }
        public  bool aDeviceGetDmdVersion(IntPtr wcsDmdVersion, IntPtr pdwSize)
        {

            // The buffer goes in p with MAX_PATH reported as its size, and pdwSize is passed as
            // pn. wcsDmdVersion must therefore be at least MAX_PATH units long.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000D, wcsDmdVersion, 
                                    MAX_PATH, 0, pdwSize);
        }

        #endregion

        /// <summary>
        /// Device Software Related 设备软体相关
        /// </summary>
        #region Device Software Related  设备软体相关

        public  bool aDeviceGetSbootInfo(IntPtr pImageInfo)
        {
            // The image-info getters at 0x000E to 0x0011 pass the caller's pointer as the buffer,
            // sized as the marshaled IMAGEINFO_T. The memory behind pImageInfo must be at least
            // that many bytes, for example from
            // Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IMAGEINFO_T))). Nothing comes back
            // through pn. These calls sit in the eDeviceHardwareApi group even though their region
            // is labeled software.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000E, pImageInfo, 
                                    (UInt32)Marshal.SizeOf(typeof(IMAGEINFO_T)), 0, (IntPtr)null);
        }
        public bool aDeviceGetEbootInfo(IntPtr pImageInfo)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x000F, pImageInfo, 
                                    (UInt32)Marshal.SizeOf(typeof(IMAGEINFO_T)), 0, (IntPtr)null);
        }
        public  bool aDeviceGetIplInfo(IntPtr pImageInfo)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x0010, 
                                    pImageInfo, (UInt32)Marshal.SizeOf(typeof(IMAGEINFO_T)), 0, (IntPtr)null);
        }
        public  bool aDeviceGetOsInfo(IntPtr pImageInfo)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x0011,
                                    pImageInfo, (UInt32)Marshal.SizeOf(typeof(IMAGEINFO_T)), 0, (IntPtr)null);
        }
        public  bool aDeviceGetOsMajorVersion(IntPtr pMajorNum)
        {
            // Reads a single value through pMajorNum instead of filling a buffer.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceHardwareApi) | 0x0012, (IntPtr)null, 
                                    0, 0, pMajorNum);
        }

        #endregion

        /// <summary>
        /// Device Individuation Related 设备个性化相关
        /// </summary>
        #region Device Individuation Related 设备个性化相关

        public  bool aDeviceGetModelNumber(IntPtr pdwModelNumber, UInt32 size)
        {
            // The eDeviceInfoApi getters that take a size pass it straight through as the buffer
            // size. The caller sets the capacity and must make the memory at least that large, in
            // whatever unit the library counts.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0001, pdwModelNumber,
                                    size, 0, (IntPtr)null);
        }
        public bool aDeviceGetModel(IntPtr pdwModelNumber, UInt32 size)
        {
            // The same call as aDeviceGetModelNumber under a second name; both reach index
            // 0x00030001.
            return aDeviceGetModelNumber(pdwModelNumber, size);
        }
        public  bool aDeviceGetProductNumber(IntPtr wcsProductNumber, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0003, wcsProductNumber, 
                                    size, 0, (IntPtr)null);
        }

        public  bool aDeviceGetSerialNumber(IntPtr wcsSerialNumber, UInt32 size)
        {
            // Index 0x00030004. GetSerialNumber below wraps this call with its own 64-byte buffer.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0004, wcsSerialNumber,
                                    size, 0, (IntPtr)null);
        }

        public unsafe String GetSerialNumber()
        {
            // The buffer length is fixed at 64 and must match the size argument passed below,
            // because the library is told it may write that many.
            byte[] mData = new byte[64];

            // fixed pins the array, so the garbage collector cannot move it while the library
            // writes through the raw pointer. The pin ends when the block exits, including on the
            // early returns.
            fixed(byte* pData = &mData[0])
            {
                try
                {
                    // On a false result the method returns an empty string instead of whatever the
                    // buffer holds.
                    if(!aDeviceGetSerialNumber((IntPtr)pData, 64))
                    {
                        return "";
                    }

                    // Decodes all 64 bytes with the system default code page, including any
                    // trailing zero bytes the library left; these become zero characters.
                    String sn = System.Text.Encoding.Default.GetString(mData, 0, 64);

                    // Trim removes zero characters from both ends only. For example, the bytes for
                    // ABC followed by 61 zero bytes decode to a 64-character string that trims to
                    // ABC. A zero byte in the middle would stay in the result.
                    return sn.Trim(new char[] { '\0' });
                }
                catch
                {
                    // Any exception from the call or the decoding is swallowed and returned as an
                    // empty string. Callers cannot tell a failure apart from an empty serial
                    // number.
                    return "";
                
                }
                
            }
        }

        public  bool aDeviceGetUUID(IntPtr pUuid, UInt32 size)
        {
            // Sub-index 0x0005; the result is read into the caller's buffer of the given size.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0005, pUuid, 
                                    size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetLicenseKey(IntPtr wcsLicenseKey, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0006, wcsLicenseKey, 
                                    size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetBootType(IntPtr pdwBootType)
        {
            // From here the info getters mix scalar reads through the last pointer (boot type,
            // language, scanner type, component types) with sized buffer reads (MACs, part number,
            // date, scanner details, IDs).
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0007, 
                                    (IntPtr)null, 0, 0, pdwBootType);
        }
        public  bool aDeviceGetLanguage(IntPtr pdwLanguage)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0009, 
                                    (IntPtr)null, 0, 0, pdwLanguage);
        }
        public  bool aDeviceGetScannerType(IntPtr pdwScannerType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x000B, 
                                    (IntPtr)null, 0, 0, pdwScannerType);
        }
        public  bool aDeviceGetBtMac(IntPtr wcsBtMac)
        {
            // Reports a fixed buffer size of 8 and takes no size from the caller, so the memory
            // behind wcsBtMac must hold at least 8 units.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x000C, 
                                    wcsBtMac, 8, 0, (IntPtr)null);
        }
        public  bool aDeviceGetWlanMac(IntPtr wcsWlanMac)
        {
            // Uses the same fixed size of 8 as aDeviceGetBtMac, under index 0x0003000D. The
            // wireless group has its own aWiFiGetMacAddress, which uses a MAX_PATH buffer and a
            // different index.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x000D, 
                                    wcsWlanMac, 8, 0, (IntPtr)null);
        }
        public  bool aDeviceGetSpecialPartNumber(IntPtr wcsSpecialPartNumber, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x000E, 
                                    wcsSpecialPartNumber, size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetManufactureDate(IntPtr pManufactureDate, UInt32 size)
        {
            // Reads into a caller buffer of the given size; the layout of the stored value is set
            // by the library.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x000F, 
                                    pManufactureDate, size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetKeyboardType(IntPtr pKeyboardType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0010, 
                                    (IntPtr)null, 0, 0, pKeyboardType);
        }
        public  bool aDeviceGetTouchType(IntPtr pTouchType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0011, 
                                    (IntPtr)null, 0, 0, pTouchType);
        }
        public  bool aDeviceGetDisplayType(IntPtr pDisplayType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0012, 
                                    (IntPtr)null, 0, 0, pDisplayType);
        }
        public  bool aDeviceGetBluetoothType(IntPtr pBluetoothType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0013, 
                                    (IntPtr)null, 0, 0, pBluetoothType);
        }
        public  bool aDeviceGetWlanType(IntPtr pWlanType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0014, 
                                    (IntPtr)null, 0, 0, pWlanType);
        }
        public  bool aDeviceGetWwanType(IntPtr pWwanType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0015, 
                                    (IntPtr)null, 0, 0, pWwanType);
        }
        public  bool aDeviceGetGpsType(IntPtr pGpsType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0016, 
                                    (IntPtr)null, 0, 0, pGpsType);
        }
        public  bool aDeviceGetNandType(IntPtr pNandType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0017, 
                                    (IntPtr)null, 0, 0, pNandType);
        }
        public  bool aDeviceGetCameraType(IntPtr pCameraType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0018, 
                                    (IntPtr)null, 0, 0, pCameraType);
        }
        public  bool aDeviceGetRfidType(IntPtr pRfidType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0019, 
                                    (IntPtr)null, 0, 0, pRfidType);
        }
        public  bool aDeviceGetScannerSN(IntPtr pScannerSN, UInt32 size)
        {
            // Sub-indices 0x001B to 0x001F all read into a caller buffer whose size the caller
            // passes in.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x001B, pScannerSN, 
                                    size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetScannerFocus(IntPtr pScannerFocus, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x001C, pScannerFocus, 
                                    size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetImagerInfo(IntPtr pImagerInfo, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x001D, pImagerInfo, 
                                    size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetOdmTrackingNumber(IntPtr pOdmTrackingNumber, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x001E, 
                                    pOdmTrackingNumber, size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetDeviceId(IntPtr pDeviceId, UInt32 size)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x001F, 
                                    pDeviceId, size, 0, (IntPtr)null);
        }
        public  bool aDeviceGetFlashLedType(IntPtr pFlashLedType)
        {
            // 0x0020 and 0x0021 return a single value through the last pointer, like the other
            // type getters.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0020, 
                                    (IntPtr)null, 0, 0, pFlashLedType);
        }
        public  bool aDeviceGetCpuType(IntPtr pCpuType)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceInfoApi) | 0x0021, 
                                    (IntPtr)null, 0, 0, pCpuType);
        }

        #endregion

       
        #endregion

        /// <summary>
        /// 软体相关函数
        /// </summary>
        #region 软体相关函数
        public  bool aDeviceSoftReset()
        {
            // Index 0x00040001; it passes no buffer and no value.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceApiSet) | 0x0001, 
                                    (IntPtr)null, 0, 0);
        }
        public  bool aDeviceUpdateOsImage(UInt32 bUpdateMode)
        {
            // The update mode passes unchanged in n; the library decides which values it accepts.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceApiSet) | 0x0002, 
                                    (IntPtr)null, 0, bUpdateMode);
        }

        public  bool aDeviceSetDebugSerialEnable(UInt32 enable)
        {
            // The setter and getter share 0x00040003. enable goes in n, and the current state
            // comes back through pEnable.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDeviceApiSet) | 0x0003, 
                                    (IntPtr)null, 0, enable);
        }
        public  bool aDeviceGetDebugSerialEnable(IntPtr pEnable)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDeviceApiSet) | 0x0003, 
                                    (IntPtr)null, 0, 0, pEnable);
        }
        #endregion

        /// <summary>
        /// Power相关函数
        /// </summary>
        #region Power相关函数
        public bool aDeviceSetBatterySuspendTime(UInt32 dwSuspendTime)
        {
            // Battery and external suspend times use sub-indices 0x0001 and 0x0002, each shared
            // with its getter below. The time passes unchanged in n, in whatever unit the library
            // uses.
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0001, (IntPtr)null, 0, dwSuspendTime);
        }
        public bool aDeviceSetExternalSuspendTime(UInt32 dwSuspendTime)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0002, (IntPtr)null, 0, dwSuspendTime);
        }

        public bool aDeviceGetBatterySuspendTime(IntPtr pdwSuspendTime)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0001, (IntPtr)null, 0, 0, pdwSuspendTime);
        }
        public bool aDeviceGetExternalSuspendTime(IntPtr pdwSuspendTime)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0002, (IntPtr)null, 0, 0, pdwSuspendTime);
        }
        /// <summary>
        /// The mode setter and getter share 0x00050003; the mode goes in n.
        /// </summary>
        public  bool aIpmSetMode(UInt32 dwIpmMode)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0003, 
                                    (IntPtr)null, 0, dwIpmMode);
        }
        public  bool aIpmGetMode(IntPtr pdwIpmMode)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0003, 
                                    (IntPtr)null, 0, 0, pdwIpmMode);
        }

        public bool aBatteryGetInfo(IntPtr pBatteryInfo)
        {
            // Reads into caller memory sized as the marshaled BATTERY_INFO, so pBatteryInfo must
            // point to at least that many bytes. Nothing comes back through pn.
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0004, 
                                    pBatteryInfo, (UInt32)Marshal.SizeOf(typeof(BATTERY_INFO)), 0, (IntPtr)null);
        }

        public bool aDeviceGetBatteryInfo(IntPtr pBatteryInfo)
        {
            // A second name for aBatteryGetInfo, with the same index and the same buffer rules.
            return aBatteryGetInfo(pBatteryInfo);
        }

        public bool aBatterySetThreshold(IntPtr pBatteryThreshold)
        {
            // The threshold is sent as a buffer, not in n. pBatteryThreshold must hold a marshaled
            // BATTERY_THRESHOLD, for example written with Marshal.StructureToPtr. The same
            // 0x00050005 index reads it back in aBatteryGetThreshold.
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0005, 
                                    pBatteryThreshold, (UInt32)Marshal.SizeOf(typeof(BATTERY_THRESHOLD)), 0);
        }

        public bool aDeviceSetBatteryThreshold(IntPtr pBatteryThreshold)
        {
            return aBatterySetThreshold(pBatteryThreshold);
        }

        public bool aBatteryGetThreshold(IntPtr pBatteryThreshold)
        {
            // Fills caller memory of BATTERY_THRESHOLD size; the caller converts it back with
            // Marshal.PtrToStructure.
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0005, 
                                    pBatteryThreshold, (UInt32)Marshal.SizeOf(typeof(BATTERY_THRESHOLD)), 0, (IntPtr)null);
            
        }

        public bool aDeviceGetBatteryThreshold(IntPtr pBatteryThreshold)
        {
            return aBatteryGetThreshold(pBatteryThreshold);
        }
        public  bool aPowerButtonSetEnable(UInt32 enable)
        {
            // The power-button enable value goes in n under 0x00050006, shared with the getter
            // below.
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0006, 
                                    (IntPtr)null, 0, enable);
        }
        public  bool aPowerButtonGetEnable(IntPtr pEnabled)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePowerApi) | 0x0006, 
                                    (IntPtr)null, 0, 0, pEnabled);
        }
        #endregion

        /// <summary>
        /// 触摸屏相关函数
        /// </summary>
        #region 触摸屏相关函数
        public  bool aTouchSetEnable(UInt32 enable)
        {
            // The touch group has one operation, 0x00060001, reached by four public methods: two
            // setter names and two getter names.
            return DeviceApiSet(((int)DEVICE_API_GROUP.eTouchApi | 0x0001), (IntPtr)null, 0, enable);
        }
        public  bool aDeviceSetTouchScreenEnable(UInt32 enable)
        {
            return aTouchSetEnable(enable);
        }
        public  bool aTouchGetEnable(IntPtr pEnabled)
        {
            return DeviceApiGet(((int)DEVICE_API_GROUP.eTouchApi | 0x0001), (IntPtr)null, 0, 0, pEnabled);
        }
        public  bool aDeviceGetTouchScreenEnable(IntPtr pEnabled)
        {
            return aTouchGetEnable(pEnabled);
        }
        #endregion

        /// <summary>
        /// 键盘Key相关函数
        /// </summary>
        #region 键盘Key相关函数

        public  bool aKeybdGetType(IntPtr pdwKeybdType)
        {
            // Reads the keyboard type through the keyboard group at 0x00070001.
            // aDeviceGetKeyboardType reads a value through the info group at 0x00030010 instead.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0001, 
                                    (IntPtr)null, 0, 0, pdwKeybdType);
        }

        /// <summary>
        /// Set Multitap Delay. 设定输入延时
        /// </summary>
        /// <param name="dwMultitapDelay"></param>
        /// <returns></returns>
        public bool aKeybdSetMultitapDelay(UInt32 dwMultitapDelay)
        {
            // The delay passes unchanged in n; the getter below shares 0x00070002.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0002, 
                                    (IntPtr)null, 0, dwMultitapDelay);
        }
        public  bool aKeybdGetMultitapDelay(IntPtr pdwMultitapDelay)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0002, 
                                    (IntPtr)null, 0, 0, pdwMultitapDelay);
        }
        public  bool aKeybdSetKeyInputState(UInt32 dwInputState)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0003, 
                                    (IntPtr)null, 0, dwInputState);
        }

        public  bool aKeybdGetKeyInputState(IntPtr pdwInputState)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0003, 
                                    (IntPtr)null, 0, 0, pdwInputState);
        }
        public  bool aKeybdLoadKeymap(IntPtr wcsKeymapFileName, IntPtr pdwErrNo)
        {
            // Uses the getter entry point even though it loads a file. The file name goes in
            // through the buffer with MAX_PATH as its size, and an error number comes back through
            // pdwErrNo. wcsKeymapFileName must be at least MAX_PATH long and hold the name in the
            // form the library reads.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0004, wcsKeymapFileName, MAX_PATH,
                                    0, pdwErrNo);
        }

        public  bool aKeybdGetKeymapID(IntPtr wcsKeymapId, IntPtr pdwSize)
        {
            // Follows the same pattern as the other string getters: wcsKeymapId receives the text,
            // and pdwSize receives the value the library returns in pn.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0005, wcsKeymapId, MAX_PATH, 0, pdwSize);
        }
        public  bool aKeybdSetProgrammableKey(IntPtr pProgrammableKey)
        {
            // Sends one marshaled KEYBD_PROGRAMMABLE_KEY, so pProgrammableKey must point to at
            // least that many bytes.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0006, pProgrammableKey, 
                                        (UInt32)Marshal.SizeOf(typeof(KEYBD_PROGRAMMABLE_KEY)), 0);
        }
        /// <summary>
        /// Private, so only code inside this class can read a programmable key back. It shares
        /// index 0x00070006 with the public setter.
        /// </summary>
        private  bool aKeybdGetProgrammableKey(IntPtr pProgrammableKey)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0006, 
                        pProgrammableKey, (UInt32)Marshal.SizeOf(typeof(KEYBD_PROGRAMMABLE_KEY)), 0, (IntPtr)null);
        }

        public  bool aKeybdSetInputMode(UInt32 dwInputMode)
        {
            // The input-mode setter and getter share 0x00070007; the mode goes in n.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0007, 
                                    (IntPtr)null, 0, dwInputMode);
        }

        public  bool aKeybdGetInputMode(IntPtr pdwInputMode)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0007, 
                                    (IntPtr)null, 0, 0, pdwInputMode);
        }
        public  bool aKeybdSetTriggerType(UInt32 trigger, UInt32 type)
        {
            // Packs two values into n: the trigger in the upper 16 bits and the type in the lower
            // 16. For trigger 2 and type 1 the value is 0x00020000 + 0x0001 = 0x00020001. The
            // shifted trigger has a zero low half and the type is masked to 16 bits, so the
            // addition never carries. Trigger bits above 16 are shifted out, so trigger 0x10002
            // packs the same as 2.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0008, 
                                    (IntPtr)null, 0, ((trigger << 16) + (type & 0xffff)));
        }
        public  bool aDeviceSetTriggerType(UInt32 trigger, UInt32 type)
        {
            // Forwards to aKeybdSetTriggerType, so it packs n the same way.
            return aKeybdSetTriggerType(trigger, type);
        }
        public  bool aKeybdGetTriggerType(UInt32 trigger, IntPtr pdwTriggerType)
        {
            // Unlike the setter, this passes the trigger unshifted in n to select which trigger to
            // read. The type comes back through pdwTriggerType.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0008, (IntPtr)null,
                                    0, trigger, pdwTriggerType);
        }
        public  bool aDeviceGetTriggerType(UInt32 trigger, IntPtr pdwTriggerType)
        {
            return aKeybdGetTriggerType(trigger, pdwTriggerType);
        }
        public  bool aKeybdSetKeyEnable(UInt32 scancode, UInt32 enable)
        {
            // Packs scancode and enable the same way as the trigger setter: scancode 0x41 with
            // enable 1 gives 0x00410001. Scancode bits above 16 are lost in the shift.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0009, (IntPtr)null,
                                    0, ((scancode << 16) + (enable & 0xffff)));
        }
        public  bool aKeybdSetKeyEnableAll(UInt32 enable)
        {
            // Sub-index 0x000A applies one enable value to all keys and has no getter.
            // aKeybdGetKeyEnable reads a single key through 0x0009.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000A, 
                                    (IntPtr)null, 0, enable);
        }
        public  bool aKeybdGetKeyEnable(UInt32 scancode, IntPtr pEnable)
        {
            // The scancode passes unshifted in n as the key selector, and its state comes back
            // through pEnable.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x0009, 
                                    (IntPtr)null, 0, scancode, pEnable);
        }
        /// <summary>
        /// Handle the keyboard backlight.  控制背光开关
        /// </summary>
        /// <param name="enable">The enable.</param>
        /// <returns></returns>
        #region Handle the keyboard backlight.  控制背光开关
        public  bool aKeybdSetBacklightEnable(UInt32 enable)
        {
            // The keyboard backlight uses four sub-indices, 0x000B to 0x000E, each shared by a
            // setter and getter pair.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000B, 
                                (IntPtr)null, 0, enable);
        }
        public  bool aKeybdGetBacklightEnable(IntPtr pEnable)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000B, 
                                (IntPtr)null, 0, 0, pEnable);
        }
        public  bool aKeybdSetBacklightTimeout(UInt32 timeout)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000C, 
                                (IntPtr)null, 0, timeout);
        }
        public  bool aKeybdGetBacklightTimeout(IntPtr pTimeout)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000C, 
                                (IntPtr)null, 0, 0, pTimeout);
        }
        public  bool aKeybdSetBacklightBrightness(UInt32 timeout)
        {
            // The value passes unchanged in n under the brightness index 0x000D, shared with the
            // getter below.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000D, 
                                (IntPtr)null, 0, timeout);
        }
        public  bool aKeybdGetBacklightBrightness(IntPtr pTimeout)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000D, 
                                (IntPtr)null, 0, 0, pTimeout);
        }
        public bool aKeybdSetBacklightOn(UInt32 on)
        {
            // The on value goes in n under 0x000E; aKeybdGetBacklightOn reads it back through pOn.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000E, (IntPtr)null,0, on);
        }
        public bool aKeybdGetBacklightOn(IntPtr pOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eKeybdApi) | 0x000E, (IntPtr)null, 0, 0, pOn);
        }
        #endregion

        #region 背光灯相关函数
        #region LCD背光灯 Backlight functions
        public  bool aBacklightSetEnable(UInt32 enable)
        {
            // The LCD backlight operations sit in the display group: 0x0001 enable, 0x0002 value,
            // 0x0003 always-on, 0x0006 battery value and 0x0007 external value. Each set/get pair
            // shares its index, and the aDisplay methods are second names for the same calls.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0001, (IntPtr)null, 0, enable);
        }
        public  bool aDisplayBkltEnable(UInt32 enable)
        {
            return aBacklightSetEnable(enable);
        }
        public  bool aBacklightGetEnable(IntPtr pEnable)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0001, (IntPtr)null, 0, 0, pEnable);
        }
        public  bool aDisplayGetBkltState(IntPtr pEnable)
        {
            return aBacklightGetEnable(pEnable);
        }
        public  bool aBacklightSetValue(UInt32 dwValue)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0002, (IntPtr)null, 0, dwValue);
        }

        public  bool aDisplaySetBkltBrightness(UInt32 dwValue)
        {
            return aBacklightSetValue(dwValue);
        }
        public  bool aBacklightGetValue(IntPtr pdwValue)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0002, (IntPtr)null, 0, 0, pdwValue);
        }
        public  bool aDisplayGetBkltBrightness(IntPtr pdwValue)
        {
            return aBacklightGetValue(pdwValue);
        }
        public  bool aBacklightSetValueOnBattery(UInt32 dwValue)
        {
            // The battery brightness has its own index, separate from the general value at 0x0002
            // and the external value at 0x0007.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0006, 
                                    (IntPtr)null, 0, dwValue);
        }
        public  bool aBacklightGetValueOnBattery(IntPtr pdwValue)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0006, 
                                    (IntPtr)null, 0, 0, pdwValue);
        }

        public  bool aBacklightSetValueOnExternal(UInt32 dwValue)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0007, 
                                    (IntPtr)null, 0, dwValue);
        }
        public  bool aBacklightGetValueOnExternal(IntPtr pdwValue)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0007, 
                                    (IntPtr)null, 0, 0, pdwValue);
        }

        public  bool aBacklightSetAlwaysOn(UInt32 dwAlwaysOn)
        {
            // The always-on flag passes in n under 0x00080003.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0003, 
                                    (IntPtr)null, 0, dwAlwaysOn);
        }
        public  bool aBacklightGetAlwaysOn(IntPtr pdwAlwaysOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eDisplayApi) | 0x0003, 
                                    (IntPtr)null, 0, 0, pdwAlwaysOn);
        }
        #endregion

        #endregion

        /// <summary>
        /// 电话相关函数
        /// </summary>
        #region 电话相关函数
        public  bool aPhoneSetPowerOn(UInt32 on)
        {
            // The phone group has one power index, 0x00090001, shared by aPhoneSetPowerOn,
            // aPhoneSetPowerState and the two getters.
            return DeviceApiSet((int)(DEVICE_API_GROUP.ePhoneApi) | 0x0001, (IntPtr)null, 0, on);
        }
        public  bool aPhoneSetPowerState(UInt32 on)
        {
            return aPhoneSetPowerOn(on);
        }
        public  bool aPhoneGetPowerOn(IntPtr pPowerOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.ePhoneApi) | 0x0001, 
                                    (IntPtr)null, 0, 0, pPowerOn);
        }
        public  bool aPhoneGetPowerStatus(IntPtr pPowerOn)
        {
            return aPhoneGetPowerOn(pPowerOn);
        }

        #endregion

        /// <summary>
        /// GPS相关函数
        /// </summary>
        #region GPS相关函数
        public  bool aGpsSetPowerOn(UInt32 on)
        {
            // GPS power uses 0x000A0001 in both directions; aGPSSetPowerState and
            // aGPSGetPowerStatus forward here.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eGpsApi) | 0x0001, (IntPtr)null, 0, on);
        }
        public  bool aGPSSetPowerState(UInt32 on)
        {
            return aGpsSetPowerOn(on);
        }
        public  bool aGpsGetPowerOn(IntPtr pPowerOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eGpsApi) | 0x0001, (IntPtr)null, 0, 0, pPowerOn);
        }
        public  bool aGPSGetPowerStatus(IntPtr pPowerOn)
        {
            return aGpsGetPowerOn(pPowerOn);
        }
        public  bool aGpsGetPoweredTimeInSuspend(IntPtr pMinutes)
        {
            // 0x000A0002 is shared with the setter below. The minutes travel as a single scalar in
            // n on write and come back through pMinutes on read.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eGpsApi) | 0x0002, 
                                    (IntPtr)null, 0, 0, pMinutes);
        }
        public  bool aGpsSetPoweredTimeInSuspend(UInt32 minutes)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eGpsApi) | 0x0002, (IntPtr)null,
                                    0, minutes);
        }
        #endregion

        #region 无线相关函数
        public bool aWiFiSetPowerOn(UInt32 dwPowerOn)
        {
            // Wi-Fi power uses 0x000B0001 in both directions; the PowerState and PowerStatus
            // methods forward here.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0001, (IntPtr)null, 0, dwPowerOn);
        }
        public bool aWiFiSetPowerState(UInt32 dwPowerOn)
        {
            return aWiFiSetPowerOn(dwPowerOn);
        }
        public bool aWiFiGetPowerOn(IntPtr pdwPowerOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0001, (IntPtr)null, 0, 0, pdwPowerOn);
        }
        public bool aWiFiGetPowerStatus(IntPtr pdwPowerOn)
        {
            return aWiFiGetPowerOn(pdwPowerOn);
        }
        public bool aWiFiGetModuleName(IntPtr wcsModuleName, IntPtr pdwSize)
        {
            // The Wi-Fi info getters at 0x0002 to 0x0005 all report MAX_PATH as the buffer size
            // and receive a second value through pdwSize. Each text buffer must be at least
            // MAX_PATH long.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0002, wcsModuleName, MAX_PATH, 0, pdwSize);
        }
        public bool aWiFiGetDriverVersion(IntPtr wcsDriverVersion, IntPtr pdwSize)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0003, wcsDriverVersion, MAX_PATH, 0, pdwSize);
        }
        public bool aWiFiGetFirmwareVersion(IntPtr wcsFirmwareVersion, IntPtr pdwSize)
        {

            return DeviceApiGet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0004, wcsFirmwareVersion, MAX_PATH, 0, pdwSize);
        }

        public bool aWiFiGetMacAddress(IntPtr pMacAddress, IntPtr pdwSize)
        {
            // Also reports a MAX_PATH buffer, so pMacAddress must be at least that large
            // regardless of how much the library writes.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eWlanApi) | 0x0005, pMacAddress, MAX_PATH, 0, pdwSize);


        }

        #endregion

        #region 蓝牙相关函数
        public bool aBtInitialize()
        {
            // Initialize and terminate, at 0x0001 and 0x0002, take no value and have no getters.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0001, (IntPtr)null,0, 0);
        }
        public bool aBtTerminate()
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0002, (IntPtr)null, 0, 0);
        }


        public bool aBtSetPowerOn(UInt32 dwPowerOn)
        {
            // Bluetooth power uses 0x000C0003 in both directions; aBtEnable and aBtStatus forward
            // here.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0003, (IntPtr)null, 0, dwPowerOn);
        }
        public bool aBtEnable(UInt32 dwPowerOn)
        {
            return aBtSetPowerOn(dwPowerOn);
        }
        public bool aBtGetPowerOn(IntPtr pdwPowerOn)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0003, (IntPtr)null,
                                    0, 0, pdwPowerOn);
        }
        public bool aBtStatus(IntPtr pdwPowerOn)
        {
            return aBtGetPowerOn(pdwPowerOn);
        }
        public bool aBtSetPinCode(IntPtr pBluetoothPair)
        {
            // Sends one marshaled BT_PAIR at sub-index 0x0009; aBtSetPinCodeByAddress sends the
            // same structure at 0x000F.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x9, pBluetoothPair, 
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0);
        }
        public bool aBtSetPinCodeByAddress(IntPtr pBluetoothPair)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000F, pBluetoothPair, 
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0);
        }
        public bool aBtGetModuleName(IntPtr wcsModuleName, IntPtr pdwSize)
        {
            // The Bluetooth name and MAC getters, at 0x000A and 0x000B, use a MAX_PATH buffer plus
            // pdwSize.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000A, wcsModuleName, MAX_PATH, 0, pdwSize);
        }
        public bool aBtGetMacAddress(IntPtr pMacAddress, IntPtr pdwSize)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000B, pMacAddress, MAX_PATH, 0, pdwSize);
        }

        public bool aBtInquiryAllDevices(IntPtr pBluetoothPair, IntPtr pdwCount)
        {
            // Reports the size of one BT_PAIR as the buffer size and passes the count pointer as
            // pn. The library writes through both pBluetoothPair and pdwCount.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000C, pBluetoothPair, 
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0, pdwCount);
        }
        public bool aBtInquiryDeviceCount(IntPtr pdwCount)
        {
            // Returns only a count, through pdwCount, with no buffer, under its own index 0x000D.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000D, 
                                    (IntPtr)null, 0, 0, pdwCount);
        }
        public bool aBtFindDeviceByAddress(IntPtr pBluetoothPair)
        {
            // Passes one BT_PAIR-sized buffer through the getter entry point with no pn, so any
            // result comes back in that buffer.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x000E, pBluetoothPair,
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0, (IntPtr)null);
        }
        public bool aBtConnectDevice(IntPtr pBluetoothPair)
        {
            // Connect, connect-by-address and disconnect, at 0x0010 to 0x0012, each send one
            // marshaled BT_PAIR through the setter entry point.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0010, pBluetoothPair, 
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0);
        }
        public bool aBtConnectDeviceByAddress(IntPtr pBluetoothPair)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0011, pBluetoothPair, 
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0);
        }
        public bool aBtDisconnectDevice(IntPtr pBluetoothPair)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0012, pBluetoothPair,
                                    (UInt32)Marshal.SizeOf(typeof(BT_PAIR)), 0);
        }
        public bool aBtA2DPConnect(IntPtr wcsAddress)
        {
            // A2DP connect and disconnect, at 0x0013 and 0x0014, send the address buffer with
            // MAX_PATH as its size, so wcsAddress must be at least that long.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0013, wcsAddress, MAX_PATH, 0);
        }
        public bool aBtA2DPDisconnect(IntPtr wcsAddress)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBluetoothApi) | 0x0014, wcsAddress, MAX_PATH, 0);
        }
        #endregion

        #region 蜂鸣器相关函数
        public bool aBuzzerSetSystemVolume(UInt32 dwVolume)
        {
            // The system and decode volumes use 0x0001 and 0x0002 in the buzzer group, each shared
            // with its getter. The volume passes unchanged in n.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBuzzerApi) | 0x0001, (IntPtr)null, 0, dwVolume);
        }
        public bool aBuzzerGetSystemVolume(IntPtr pdwVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBuzzerApi) | 0x0001, (IntPtr)null, 0, 0, pdwVolume);
        }
        public bool aBuzzerSetDecodeVolume(UInt32 dwVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBuzzerApi) | 0x0002, (IntPtr)null, 0, dwVolume);
        }
        public bool aBuzzerGetDecodeVolume(IntPtr pdwVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eBuzzerApi) | 0x0002, (IntPtr)null, 0, 0, pdwVolume);
        }

        public bool aBuzzerPlay(IntPtr buzzerSound)
        {
            // Sends one marshaled BUZZER_SOUND, so buzzerSound must point to at least that many
            // bytes.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eBuzzerApi) | 0x0003, buzzerSound,
                                    (UInt32)Marshal.SizeOf(typeof(BUZZER_SOUND)), 0);
        }
        #endregion

        #region  震动器相关函数
        public bool aVibratorOn(UInt32 on)
        {
            // The on value passes in n at 0x000F0001; this is the only vibrator operation in the
            // class.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eVibratorApi) | 0x0001, (IntPtr)null, 0, on);
         }
        #endregion

        #region LED灯相关函数

        public  bool aLedSet(UInt32 dwControl)
        {
            // dwControl passes in n. The matching aLedGet sends its dwControl in the same slot,
            // together with the out pointer.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0001, (IntPtr)null, 0, dwControl);
        }
        public  bool aLedGet(UInt32 dwControl, IntPtr pdwLedStatus)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eLedApi) | 0x0001, (IntPtr)null, 0, dwControl, pdwLedStatus);
        }

        public  bool aFlashLightOn(UInt32 on)
        {
            // The flash-light operations run from 0x0002 to 0x0006 in the LED group. Every set/get
            // pair shares its index and passes a scalar in n.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0002, (IntPtr)null, 0, on);
        }
        public  bool aFlashLightSetMode(UInt32 dwMode)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0003, (IntPtr)null, 0, dwMode);
        }

        public  bool aFlashLightGetMode(IntPtr pdwMode)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eLedApi) | 0x0003, (IntPtr)null, 0, 0, pdwMode);
        }
        public  bool aFlashModeSetBrightness(UInt32 dwBrightness)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0004, (IntPtr)null,
                                    0, dwBrightness);
        }
        public  bool aFlashModeGetBrightness(IntPtr pdwBrightness)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eLedApi) | 0x0004, (IntPtr)null,
                                    0, 0, pdwBrightness);
        }
        public  bool aFlashModeSetTimeout(UInt32 dwTimeout)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0005, (IntPtr)null,
                                    0, dwTimeout);
        }
        public  bool aFlashModeGetTimeout(IntPtr pdwTimeout)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eLedApi) | 0x0005, (IntPtr)null,
                                    0, 0, pdwTimeout);
        }
        public  bool aTorchModeSetBrightness(UInt32 dwBrightness)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eLedApi) | 0x0006, (IntPtr)null,
                                    0, dwBrightness);
        }
        public  bool aTorchModeGetBrightness(IntPtr pdwBrightness)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eLedApi) | 0x0006, (IntPtr)null,
                                    0, 0, pdwBrightness);
        }
        #endregion

        #region 传感器相关函数
        #region 传感器相关函数
        public  bool aSensorSupported(UInt32 type, IntPtr pSupported)
        {
            // For most sensor calls the sensor type passes in n as a selector; here the support
            // flag comes back through pSupported.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0002, (IntPtr)null,
                                    0, type, pSupported);
        }

        public  bool aSensorSetEnable(UInt32 type, UInt32 enable)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0003, (IntPtr)null,
                                    enable, type);
        }

        public  bool aSensorGetEnable(UInt32 type, IntPtr pEnabled)
        {
            // Shares 0x00110003 with aSensorSetEnable. The type goes in n, and the state comes
            // back through pEnabled.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0003, (IntPtr)null,
                                    0, type, pEnabled);
        }

        public  bool aSensorSetOperationMode(UInt32 type, IntPtr pMode)
        {
            // Sends one marshaled SENSOR_OPERATION_MODE_T with the sensor type in n. The getter
            // below reads the same structure size back into pMode.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0004, pMode,
                                    (UInt32)Marshal.SizeOf(typeof(SENSOR_OPERATION_MODE_T)), type);
        }

        public  bool aSensorGetOperationMode(UInt32 type, IntPtr pMode)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0004, pMode,
                                    (UInt32)Marshal.SizeOf(typeof(SENSOR_OPERATION_MODE_T)), type, (IntPtr)null);
        }

        public  bool aSensorGetCurrentValue(UInt32 type, IntPtr pValues, UInt32 numOfValues)
        {
            // The size is numOfValues times 4 bytes, the size of an Int32; 3 values give 12 bytes,
            // so pValues must hold at least numOfValues Int32 slots. The product is a UInt32, so
            // in an unchecked context a count of 0x40000000 or more wraps; 0x40000000 gives size
            // 0.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0009, pValues, 
                                    (numOfValues * (UInt32)Marshal.SizeOf(typeof(Int32))), type, (IntPtr)null);
        }
        #region 加速度传感器 Accelerometer
        public  bool aAccelerometerRunCalibration()
        {
            // The calibration calls for accelerometer, gyroscope and compass use 0x000A, 0x000E
            // and 0x000F, with no value.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000A, 
                                    (IntPtr)null, 0, 0);
        }
        public  bool aAccelerometerSetDisplayRotation(UInt32 enable)
        {
            // The accelerometer options at 0x000B to 0x000D are flags set through n and read
            // through the out pointer; each pair shares its index.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000B, (IntPtr)null,
                                    0, enable);
        }
        public  bool aAccelerometerGetDisplayRotation(IntPtr pEnabled)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000B, (IntPtr)null,
                                    0, 0, pEnabled);
        }
        public  bool aAccelerometerSetDisplayOff(UInt32 enable)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000C, (IntPtr)null,
                                    0, enable);
        }
        public  bool aAccelerometerGetDisplayOff(IntPtr pEnabled)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000C, (IntPtr)null,
                                    0, 0, pEnabled);
        }
        public  bool aAccelerometerSetSuspend(UInt32 enable)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000D, (IntPtr)null,
                                    0, enable);
        }
        public  bool aAccelerometerGetSuspend(IntPtr pEnabled)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000D, (IntPtr)null,
                                    0, 0, pEnabled);
        }
        #endregion
        #endregion 

        #region 陀螺仪 Gyroscope
        public  bool aGyroscopeRunCalibration()
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000E, 
                                    (IntPtr)null, 0, 0);
        }
        public  bool aGyroscopeSetIntTarget(IntPtr hTargetWnd)
        {
            // The window handle is narrowed to int and then converted to UInt32 so it fits in n.
            // The IntPtr-to-int conversion throws OverflowException if the handle does not fit in
            // 32 bits; in a 32-bit process it always fits.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x0010, 
                                    (IntPtr)null, 0, (UInt32)(int)hTargetWnd);
        }
        #endregion
        #region 电子罗盘 e-Compass
        public  bool aCompassRunCalibration()
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eSensorApi) | 0x000F, 
                                    (IntPtr)null, 0, 0);
        }
        #endregion
        #endregion
        #region  音频相关函数

        public  bool aAudioSetSpeakerVolume(UInt32 uVolume)
        {
            // The six audio volumes use sub-indices 0x0001 to 0x0006 of the audio group: speaker,
            // speaker mic, handset, handset mic, headset and headset mic. Each setter passes
            // uVolume in n and shares its index with the getter that reads through pVolume.
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0001, (IntPtr)null, 0, uVolume);
        }
        public  bool aAudioGetSpeakerVolume(IntPtr pVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0001, 
                                    (IntPtr)null, 0, 0, pVolume);
        }
        public  bool aAudioSetSpeakerMicVolume(UInt32 uVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0002, (IntPtr)null, 0, uVolume);
        }
        public  bool aAudioGetSpeakerMicVolume(IntPtr pVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0002, (IntPtr)null,
                                    0, 0, pVolume);
        }
        public  bool aAudioSetHandsetVolume(UInt32 uVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0003, (IntPtr)null,
                                    0, uVolume);
        }
        public  bool aAudioGetHandsetVolume(IntPtr pVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0003, (IntPtr)null, 
                                    0, 0, pVolume);
        }
        public  bool aAudioSetHandsetMicVolume(UInt32 uVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0004, (IntPtr)null,
                                    0, uVolume);
        }
        public  bool aAudioGetHandsetMicVolume(IntPtr pVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0004, (IntPtr)null, 
                                    0, 0, pVolume);
        }
        public  bool aAudioSetHeadsetVolume(UInt32 uVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0005, (IntPtr)null,
                                    0, uVolume);
        }
        public  bool aAudioGetHeadsetVolume(IntPtr pVolume)
        {
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0005, (IntPtr)null, 
                                    0, 0, pVolume);
        }
        public  bool aAudioSetHeadsetMicVolume(UInt32 uVolume)
        {
            return DeviceApiSet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0006, (IntPtr)null,
                                    0, uVolume);
        }
        public  bool aAudioGetHeadsetMicVolume(IntPtr pVolume)
        {
            // pVolume must point to writable caller memory, as with every scalar getter in this
            // class.
            return DeviceApiGet((int)(DEVICE_API_GROUP.eAudioApi) | 0x0006, (IntPtr)null,
                                    0, 0, pVolume);
        }
        #endregion

        #endregion
        #endregion
    }
}
