/*
 * Wraps the native decoding library in one Component. The constructor creates a hidden message
 * window, initializes the library and registers that window's handle as the result target. From
 * then on the library signals finished decodes and images with window messages, which the nested
 * window turns into the OnScanned and OnImage events. Almost every other method is a one-line call
 * to DecodeApiSet or DecodeApiGet with a 32-bit API ID made of a major group and a minor index.
 * Scalars travel in the number argument, while text and structures travel through a pointer plus a
 * size. Close must be called explicitly to switch result delivery off and release the library.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using System.ComponentModel;

namespace DecodeApi.net
{
    /// <summary>
    /// Signature of OnScanned. CallScanMsgEventHandle passes the text of wcsDecodeValueEx, the
    /// constant 1 as iSize, dwSymType from the decode result, and the error code that WndProc
    /// copied from the window message's LParam.
    /// </summary>
    public delegate void ScannerEventHandler(string ScannerData, uint iSize, uint iSymType, int iError);
    /// <summary>
    /// Signature of OnImage. CallImageMsgEventHandle passes the constant 1 and the LParam error
    /// code. No image bytes travel with the event, so a handler that wants pixels must ask the
    /// library for them through one of the image wrappers.
    /// </summary>
    public delegate void ImageEventHandler(uint iSize, int iError);

    /// <summary>
    /// One instance owns one initialization of the native library and one message window. err and
    /// m_decodeResult are overwritten on every incoming message, so they only ever describe the
    /// most recent decode or image.
    /// </summary>
    public class CDecodeApi : System.ComponentModel.Component
    {

        /// <summary>
        /// Character capacity shared by every inline text field and every text buffer the wrappers
        /// declare to the library. 260 is also the Windows path limit. Changing it resizes
        /// DECODE_RESULT, OCR_PROP and SYM_PROP and changes the size argument of every text getter
        /// and setter, so it has to match what the native side expects.
        /// </summary>
        public const int MAX_PATH = 260;

        // Data structures in DecodeApi.h

        public enum BAR_TYPE : uint
        {
            /// <summary>
            /// Values are implicit and positional: NIL is 0 and each member is one more than the
            /// one before it, so CODE39 is 16 and CODE128 is 13. They cross to the library as plain
            /// uint symbol indexes, so inserting or reordering a member shifts every later index.
            /// Zero doubles as the end marker of the per-module tables further down.
            /// </summary>
            DCD_SYM_NIL = 0,                      //!< NIL symbol

            DCD_SYM_AIRLINE_2OF5_13_DIGIT,        //!< Airline 2 of 5 code 13 digit
            DCD_SYM_AIRLINE_2OF5_15_DIGIT,        //!< Airline 2 of 5 code 15 digit
            DCD_SYM_AZTEC,                        //!< Aztec code
            DCD_SYM_AUSTRALIAN_POSTAL,            //!< Australian postal
            DCD_SYM_BOOKLAND_EAN,                 //!< Bookland Ean
            DCD_SYM_BPO,                          //!< BPO
            DCD_SYM_CANPOST,                      //!< Canada post
            DCD_SYM_CHINAPOST,                    //!< China post
            DCD_SYM_CHINESE_2OF5,                 //!< China 2 of 5
            DCD_SYM_CODABAR,                      //!< Codebar
            DCD_SYM_CODABLOCK,                    //!< Codablock
            DCD_SYM_CODE11,                       //!< Code 11
            DCD_SYM_CODE128,                      //!< Code 128
            DCD_SYM_CODE16K,                      //!< Code 16k
            DCD_SYM_CODE32,                       //!< Code 32
            DCD_SYM_CODE39,                       //!< Code 39
            DCD_SYM_CODE49,                       //!< Code 49
            DCD_SYM_CODE93,                       //!< Code 93
            DCD_SYM_COMPOSITE,                    //!< Composite
            DCD_SYM_COUPON_CODE,                  //!< Coupon code
            DCD_SYM_DATAMATRIX,                   //!< Datamatrix
            DCD_SYM_DISCRETE_2OF5,                //!< Discrete 2 of 5
            DCD_SYM_DUTCH_POSTAL,                 //!< Dutch Postal
            DCD_SYM_EAN128,                       //!< Ean 128
            DCD_SYM_EAN13,                        //!< Ean 13
            DCD_SYM_EAN8,                         //!< Ean 8
            DCD_SYM_GS1_DATABAR_14,               //!< RSS 14
            DCD_SYM_GS1_DATABAR_EXPANDED,         //!< RSS expanded
            DCD_SYM_GS1_DATABAR_LIMITED,          //!< RSS limited
            DCD_SYM_HONGKONG_2OF5,                //!< Hong kong 2 of 5
            DCD_SYM_IATA_2OF5,                    //!< IATA 2 of 5
            DCD_SYM_IDTAG,                        //!< ID tag
            DCD_SYM_INTERLEAVED_2OF5,             //!< Interleaved 2 of 5
            DCD_SYM_ISBT128,                      //!< ISBT 128
            DCD_SYM_JAPANESE_POSTAL,              //!< Japanese postal
            DCD_SYM_KOREAN_POSTAL,                //!< Korean postal
            DCD_SYM_MATRIX_2OF5,                  //!< Matrix 2 of 5
            DCD_SYM_MAXICODE,                     //!< Maxicode
            DCD_SYM_MESA,                         //!< MESA
            DCD_SYM_MICRO_PDF417,                 //!< Micro PDF417
            DCD_SYM_MICRO_QR,                     //!< Micro Qr
            DCD_SYM_MSI,                          //!< MSI/Plessey
            DCD_SYM_NEC_2OF5,                     //!< NEC 2 of 5
            DCD_SYM_OCR,                          //!< Orc
            DCD_SYM_PDF417,                       //!< PDF417
            DCD_SYM_PLESSEY,                      //!< Plessey
            DCD_SYM_POSICODE,                     //!< Posicode
            DCD_SYM_POST_US4,                     //!< US Plan
            DCD_SYM_QR,                           //!< Qr
            DCD_SYM_STRAIGHT_2OF5,                //!< Straight 2 of 5
            DCD_SYM_STANDARD_2OF5,                //!< Standard 2 of 5
            DCD_SYM_TELEPEN,                      //!< Telepen
            DCD_SYM_TLCODE39,                     //!< TLC 39
            DCD_SYM_TRIOPTIC,                     //!< Trioptic
            DCD_SYM_UK_POSTAL,                    //!< UK postal
            DCD_SYM_UPCA,                         //!< UPC-A
            DCD_SYM_UPCE,                         //!< UPC-E
            DCD_SYM_UPCE1,                        //!< UPC-E1
            DCD_SYM_US_PLANET,                    //!< US Plan
            DCD_SYM_US_POSTNET,                   //!< US Postnet
            DCD_SYM_USPS_4CB,                     //!< USPS 4 CB

            /// <summary>
            /// These members follow USPS_4CB instead of keeping alphabetical order, so their values
            /// continue from 62: RSS is 62, HANXIN 64 and SWEDENPOST 68. New symbologies have to go
            /// at the end, before LAST, to keep existing numbers stable.
            /// </summary>
            DCD_SYM_RSS,                          //!< RSS
            DCD_SYM_LABEL,                        //!< Label
            DCD_SYM_HANXIN,                       //!< Hanxin
            DCD_SYM_GRIDMATRIX,                   //!< Gridmatrix
            DCD_SYM_INFO_MAIL,                    //!< Info Mail
            DCD_SYM_INTELLIGENT_MAIL,             //!< Intelligent Mail
            DCD_SYM_SWEDENPOST,                   //!< Sweden Post

            /// <summary>
            /// Equals 69, one more than SWEDENPOST, so it counts the real symbologies and bounds
            /// the valid indexes from above.
            /// </summary>
            DCD_SYM_LAST
        };

        /// <summary>
        /// Property selectors passed as propIndex to aDecodeSetSymProp and aDecodeGetSymProp. Like
        /// BAR_TYPE they are positional: ENABLE is 2, NAME 4, MIN_MAX_ENABLE 5, MIN_MAX 6, SYMID 9,
        /// LOCAL_PROP_COUNT 10, LOCAL_PROP_NAME 11, LOCAL_PROP_ENABLE 12 and REDUNDANCY 13. The
        /// property mask below caps the index at 255.
        /// </summary>
        public enum PROP_TYPE : uint
        {
            DCD_PROP_NIL = 0,                   //!< NIL propertyol

	        DCD_PROP_COUNT,                     //!< Symbol propertyol count
	        DCD_PROP_ENABLE,                    //!< Enable/Disable Symbol            
	        DCD_PROP_ENABLE_ALL,                //!< Enable/Disable All               
	        DCD_PROP_NAME,                      //!< Symbol name                      
		    DCD_PROP_MIN_MAX_ENABLE,            //!< Enable/Disable Min/Max           
		    DCD_PROP_MIN_MAX,                   //!< Symbol Min/Max value             
		    DCD_PROP_DEFAULT_MIN_MAX,           //!< Symbol Default Min/Max value     
		    DCD_PROP_SEND_SYMID_ENABLE,         //!< Send symbol identifier           
		    DCD_PROP_SYMID,                     //!< Symbol's identifier              
		    DCD_PROP_LOCAL_PROP_COUNT,          //!< Symbol local properties count    
		    DCD_PROP_LOCAL_PROP_NAME,           //!< Local property name              
		    DCD_PROP_LOCAL_PROP_ENABLE,         //!< Local property enable            
            DCD_PROP_REDUNDANCY,                //!< Minimum number of same decodes
		    DCD_PROP_MIN_MAX_RANGE,             //!< Symbol Min/Max value range  

        };

        /// <summary>
        /// Explicit values, so unlike BAR_TYPE the numbers don't move if a member is added. No
        /// method in this class takes or returns an OCRFONT directly.
        /// </summary>
        public enum OCRFONT
        {
            DCD_OCRFONT_DISABLED = 0,
            DCD_OCRFONT_A = 1,
            DCD_OCRFONT_B = 2,
            DCD_OCRFONT_MONEY = 3
        };

        /// <summary>
        /// Mirror of the native decode result, filled through aDecodeGetResult in
        /// CallScanMsgEventHandle. Sequential layout plus the ByValTStr fields make the marshaler
        /// store each string inline as a fixed run of SizeConst characters. Field order, types and
        /// sizes must therefore match the native structure exactly, and Marshal.SizeOf of this
        /// struct is the buffer size declared to the library.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DECODE_RESULT
        {
            /// <summary>
            /// Capacity MAX_PATH characters. CallScanMsgEventHandle forwards the much larger
            /// wcsDecodeValueEx instead of this field, but this one stays readable through
            /// m_decodeResult.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsDecodeValue;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsSymName;
            public char wcSymId;
            /// <summary>
            /// Symbology number of the decode, handed unchanged to OnScanned as iSymType.
            /// </summary>
            public uint dwSymType;
            public char wcLetter;
            public char wcModifier;
            public uint dwDecodeLength;
            /// <summary>
            /// Fifteen times MAX_PATH, 3900 characters, which makes up most of the struct's size.
            /// This is the text CallScanMsgEventHandle passes to OnScanned, so decodes longer than
            /// wcsDecodeValue's capacity still arrive whole up to this limit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH * 15)]
            public string wcsDecodeValueEx;
            /// <summary>
            /// Read only through m_decodeResult; OnScanned does not carry it.
            /// </summary>
            public uint dwDecodeTimeMillisecond;
        };

        /// <summary>
        /// Four uints in sequential order, 16 bytes, which is the size aDecodeSetCenterWindowRect
        /// and aDecodeGetCenterWindowRect declare. All edges are unsigned, so coordinates cannot be
        /// negative.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public uint left;
            public uint top;
            public uint right;
            public uint bottom;
        };

        /// <summary>
        /// Describes a bitmap as four separate pointer-and-length pairs instead of one block. It is
        /// unsafe because the fields are raw byte pointers. The garbage collector neither tracks
        /// nor pins what they point at, so that memory must stay valid and fixed for as long as the
        /// library reads it through aDecodeImageCreateDib.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct BMP_FORMAT
        {
            public byte* pBitmapFileHeader;      // pointer to bitmap file header
            public uint uBitmapFileHeaderSize;    // size of bitmap file header in bytes
            public byte* pBitmapInfoHeader;      // pointer to bitmap info header
            public uint uBitmapInfoHeaderSize;   // size of bitmap info header in bytes
            public byte* pRgbQuad;               // pointer to optional RGB quad
            public uint uRgbQuadSize;            // size of optional RGB quad in bytes
            public byte* pImageData;             // pointer to image data
            public uint uImageDataSize;          // size of image data in bytes
        };

        /// <summary>
        /// Four inline text fields of MAX_PATH characters each. The whole struct is exchanged as
        /// one block through aDecodeSetOCRTemplates and aDecodeGetOCRTemplates, which declare
        /// Marshal.SizeOf of this struct as the size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OCR_PROP
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsTemplate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsGroupG;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsGroupH;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string wcsCheckChar;
        };

        /// <summary>
        /// Five uints, 20 bytes, copied as a block through aDecodeSetExposureSettings and
        /// aDecodeGetExposureSettings. Those methods take an IntPtr rather than the struct, so the
        /// caller marshals it to and from unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EXPOSURE_SETTINGS
        {
            public uint dwMaxExposure;     //!< Max exposure data to engine
            public uint dwMaxGain;         //!< Max Gain data to engine
            public uint dwTargetValue;     //!< Target Value data to engine
            public uint dwTargetPercentile;//!< Target Percentile data to engine  
            public uint dwTargetAcceptGap; //!< Target Accept Gap data to engine
        };

        /// <summary>
        /// Seventeen uints, 68 bytes, read back only through aDecodeGetEngineConfig. dwEngineId and
        /// dwEngineID are separate fields that differ only in letter case, so code touching them
        /// must use the exact spelling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ENGINE_CONFIG
	    {
		    public uint dwIlluminationType;          //!< Illumination type
		    public uint dwLedControlMode;            //!< LED control mode
		    public uint dwPixelFrequency;            //!< Pixel frequency
		    public uint dwEngineId;                  //!< Engine ID
		    public uint dwFirmwareCksum;             //!< Firmware check sum
		    public uint dwFirmwareVersion;           //!< Firmware version
		    public uint dwAimerCenterX;              //!< Aimer center x
		    public uint dwAimerCenterY;              //!< Aimer center y
		    public uint dwEngineSensorID;            //!< Sensor ID
		    public uint dwEngineID;                  //!< Unique engine ID
		    public uint dwImagerRows;                //!< Number of rows imager sensor
		    public uint dwImagerCols;                //!< Number of cols imager sensor
		    public uint dwBitsPerPixel;              //!< Bits per pixel
		    public uint dwRotation;                  //!< Rotation 0-2
		    public uint dwAimerXoffset;              //!< Aimer x offset
		    public uint dwAimerYoffset;              //!< Aimer y offset
		    public uint dwYDepth;                    //!< Y range focus
	    };

        /// <summary>
        /// Entry of the tables that aDecodeSetSymProps and aDecodeGetSymProps take, with the entry
        /// count as n. The fixed buffer keeps MAX_PATH chars inside the struct itself. A table of
        /// these is therefore one contiguous block whose address can go straight to native code
        /// without further marshaling. The fixed buffer is also what makes the struct unsafe.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct SYM_PROP
        {
            public uint dwSymPropIndex;
            public fixed char wcsString[MAX_PATH];

            public uint dwNumber;
        };


        // Mask for messages
        public const uint DECODEAPI_MAJORI_MASK = 0x7fff0000;   //!< Mask for function major ID, 1~6
        /// <summary>
        /// The masks split a 32-bit API ID. For DECODEAPI_CONFIG_TRIGGER_MODE, 0x0003000D, the
        /// major mask keeps 0x00030000, which shifted right by 16 is 3, the configuration group,
        /// and the minor mask keeps 0x000D. Bit 31 falls outside the major mask.
        /// </summary>
        public const uint DECODEAPI_MINORI_MASK = 0x0000ffff;   //!< Mask for function minor ID, 0~65535
        /// <summary>
        /// For symbol property IDs the minor half splits again: bits 8 to 15 hold a symbol index
        /// and bits 0 to 7 a property index. Both are capped at 255, which BAR_TYPE (up to 69) and
        /// PROP_TYPE (up to 14) fit.
        /// </summary>
        public const uint DECODEAPI_SYMI_MASK = 0x0000ff00;     //!< Mask for symbol index, 0~255
        public const uint DECODEAPI_PROPI_MASK = 0x000000ff;    //!< Mask for symbol property index, 0~255

        // Major function IDs
        public const uint DECODEAPI_MAJORI_ERROR = 0x00000001;   //!< Is error Api
        /// <summary>
        /// Group numbers 1 to 5, with LAST as the exclusive bound. Each group's base constant below
        /// is its number shifted left by 16, so 3 gives DECODEAPI_CONFIG, 0x00030000, and 4 gives
        /// DECODEAPI_IMAGE, 0x00040000.
        /// </summary>
        public const uint DECODEAPI_MAJORI_INFO = 0x00000002;   //!< Is information Api 
        public const uint DECODEAPI_MAJORI_CONFIG = 0x00000003;   //!< Is configuration Api
        public const uint DECODEAPI_MAJORI_IMAGE = 0x00000004;   //!< is image Api
        public const uint DECODEAPI_MAJORI_SYMPROP = 0x00000005;   //!< Is symbol property Api
        public const uint DECODEAPI_MAJORI_LAST = 0x00000006;   //!< last major ID

        // Error message
        public const uint DECODEAPI_ERROR = 0x00010000;
        /// <summary>
        /// ERRORI values are minor indexes. Each combined ERROR_ ID is DECODEAPI_ERROR plus that
        /// index, so 0x00010000 + 0x0001 = 0x00010001.
        /// </summary>
        public const uint DECODEAPI_ERRORI_LAST_ERRNO = 0x00000001;
        public const uint DECODEAPI_ERRORI_MESSAGE = 0x00000002;
        public const uint DECODEAPI_ERRORI_LAST = 0x00000003;
        public const uint DECODEAPI_ERROR_LAST_ERRNO = 0x00010001;
        public const uint DECODEAPI_ERROR_MESSAGE = 0x00010002;

        // Information message
        public const uint DECODEAPI_INFO = 0x00020000;
        /// <summary>
        /// Minor indexes of the information group. COUNT is 0 and has no combined ID, and only the
        /// combined INFO_ IDs below are passed to DecodeApiGet.
        /// </summary>
        public const uint DECODEAPI_INFOI_COUNT = 0x00000000;
        public const uint DECODEAPI_INFOI_MODULE_TYPE = 0x00000001;
        public const uint DECODEAPI_INFOI_MODULE_NAME = 0x00000002;
        public const uint DECODEAPI_INFOI_MODULE_VERSION = 0x00000003;
        public const uint DECODEAPI_INFOI_DRIVER_VERSION = 0x00000004;
        public const uint DECODEAPI_INFOI_SUPPORT_2D = 0x00000005;
        public const uint DECODEAPI_INFOI_API_VERSION = 0x00000006;
        public const uint DECODEAPI_INFOI_LAST = 0x00000007;

        /// <summary>
        /// Combined IDs, DECODEAPI_INFO 0x00020000 plus the minor index, so MODULE_TYPE is
        /// 0x00020001. aDecodeGetModuleType reads that ID, and both the constructor and
        /// aDecodeSymSetEnableAll branch on the value it returns.
        /// </summary>
        public const uint DECODEAPI_INFO_MODULE_TYPE = 0x00020001;
        public const uint DECODEAPI_INFO_MODULE_NAME = 0x00020002;
        public const uint DECODEAPI_INFO_MODULE_VERSION = 0x00020003;
        public const uint DECODEAPI_INFO_DRIVER_VERSION = 0x00020004;
        public const uint DECODEAPI_INFO_SUPPORT_2D = 0x00020005;
        public const uint DECODEAPI_INFO_API_VERSION = 0x00020006;

        // Configuration message
        public const uint DECODEAPI_CONFIG = 0x00030000;
        /// <summary>
        /// Minor indexes of the configuration group, numbered without gaps from 0x01 to 0x43, with
        /// LAST at 0x44. Each one equals the low 16 bits of the DECODEAPI_CONFIG_ ID of the same
        /// name further down, so adding a setting means adding a matching pair.
        /// </summary>
        public const uint DECODEAPI_CONFIGI_OEM_INIT = 0x00000001;
        public const uint DECODEAPI_CONFIGI_DEFAULT_ALL = 0x00000002;
        public const uint DECODEAPI_CONFIGI_DECODE_ENABLE = 0x00000003;
        public const uint DECODEAPI_CONFIGI_RESULT_TARGET = 0x00000004;
        public const uint DECODEAPI_CONFIGI_RESULT_TYPE = 0x00000005;
        public const uint DECODEAPI_CONFIGI_RESULT_SYM_ID_ENABLE = 0x00000006;
        public const uint DECODEAPI_CONFIGI_RESULT = 0x00000007;
        public const uint DECODEAPI_CONFIGI_PREFIX_ENABLE = 0x00000008;
        public const uint DECODEAPI_CONFIGI_PREFIX = 0x00000009;
        public const uint DECODEAPI_CONFIGI_POSTFIX_ENABLE = 0x0000000A;
        public const uint DECODEAPI_CONFIGI_POSTFIX = 0x0000000B;
        public const uint DECODEAPI_CONFIGI_TERMINATOR = 0x0000000C;
        public const uint DECODEAPI_CONFIGI_TRIGGER_MODE = 0x0000000D;
        public const uint DECODEAPI_CONFIGI_TRIGGER_INTERVAL = 0x0000000E;
        public const uint DECODEAPI_CONFIGI_TRIGGER_ON = 0x0000000F;
        public const uint DECODEAPI_CONFIGI_TRIGGER_ENABLE = 0x00000010;
        public const uint DECODEAPI_CONFIGI_TRIGGER_TIMEOUT = 0x00000011;
        public const uint DECODEAPI_CONFIGI_LINEAR_SECURITY_LEVEL = 0x00000012;
        public const uint DECODEAPI_CONFIGI_BIDIRECTIONAL_MODE = 0x00000013;  //!< Config bidirectional mode
        public const uint DECODEAPI_CONFIGI_CENTER_WINDOW_ENABLE = 0x00000014;
        public const uint DECODEAPI_CONFIGI_DECODE_MODE = 0x00000015;
        public const uint DECODEAPI_CONFIGI_DECODE_DELAY = 0x00000016;
        public const uint DECODEAPI_CONFIGI_LIGHT_MODE = 0x00000017;
        public const uint DECODEAPI_CONFIGI_AIM_ON = 0x00000018;
        public const uint DECODEAPI_CONFIGI_ILLUM_ON = 0x00000019;
        public const uint DECODEAPI_CONFIGI_ENGINE_CONFIG = 0x0000001A;
        public const uint DECODEAPI_CONFIGI_LED_ENABLE = 0x0000001B;
        public const uint DECODEAPI_CONFIGI_BEEP_ENABLE = 0x0000001C;
        public const uint DECODEAPI_CONFIGI_BEEP_SCALE = 0x0000001D;
        public const uint DECODEAPI_CONFIGI_BEEP_SUCCESS_FILE = 0x0000001E;
        public const uint DECODEAPI_CONFIGI_BEEP_FAIL_FILE = 0x0000001F;
        public const uint DECODEAPI_CONFIGI_VIBRATOR_ENABLE = 0x00000020;
        public const uint DECODEAPI_CONFIGI_VIBRATOR_SUCCESS_INTERVAL = 0x00000021;
        public const uint DECODEAPI_CONFIGI_VIBRATOR_FAIL_INTERVAL = 0x00000022;
        public const uint DECODEAPI_CONFIGI_REDUNDANCY_LEVEL = 0x00000023;
        public const uint DECODEAPI_CONFIGI_SECURITY_LEVEL = 0x00000024;
        public const uint DECODEAPI_CONFIGI_BIDIRECTIONAL_REDUNDENCY = 0x00000025; //!< Config bidirectional redundancy
        public const uint DECODEAPI_CONFIGI_STITCHING_ENABLE = 0x00000026; //!< Config stitching enable
        public const uint DECODEAPI_CONFIGI_STITCHING_LEVEL = 0x00000027; //!< Config stitching level
        public const uint DECODEAPI_CONFIGI_ALLOW_NON_PROPORTIONAL = 0x00000028;
        public const uint DECODEAPI_CONFIGI_ROUNDING_UNCERTAINTY_LEVEL = 0x00000029;
        public const uint DECODEAPI_CONFIGI_CLOCK_MODE_24MHZ = 0x0000002A;
        public const uint DECODEAPI_CONFIGI_EXPOSURE_SETTINGS = 0x0000002B;
        public const uint DECODEAPI_CONFIGI_OCR_SETTINGS = 0x0000002C;
        public const uint DECODEAPI_CONFIGI_INVERSE1DMODE = 0x0000002D;
        public const uint DECODEAPI_CONFIGI_POWERSAVEMODE = 0x0000002E;
        public const uint DECODEAPI_CONFIGI_POWERSAVETIMEOUT = 0x0000002F;
        public const uint DECODEAPI_CONFIGI_CENTERWINDOWRECT = 0x00000030;
        public const uint DECODEAPI_CONFIGI_IMAGER_POWER = 0x00000031;
        public const uint DECODEAPI_CONFIGI_MULTIPLE_CONFIRM_NUMBER = 0x00000032;
        public const uint DECODEAPI_CONFIGI_TRANSLATE = 0x00000033;
        public const uint DECODEAPI_CONFIGI_TRIMLEFT = 0x00000034;
        public const uint DECODEAPI_CONFIGI_TRIMRIGHT = 0x00000035;
        public const uint DECODEAPI_CONFIGI_GETFIRST = 0x00000036;
        public const uint DECODEAPI_CONFIGI_GETLAST = 0x00000037;
	    public const uint DECODEAPI_CONFIGI_SCAN_ANGLE = 0x00000038;
	    public const uint DECODEAPI_CONFIGI_ADAPTIVE_SCANNING = 0x00000039;
        public const uint DECODEAPI_CONFIGI_AIMERENABLE = 0x0000003A;
        public const uint DECODEAPI_CONFIGI_AIMERTIMEOUT = 0x0000003B;
        public const uint DECODEAPI_CONFIGI_MULTIDECODE_ENABLE = 0x0000003C;
        public const uint DECODEAPI_CONFIGI_SAME_READ_VALIDATAION = 0x0000003D;
        public const uint DECODEAPI_CONFIGI_CENTER_WINDOW_TOLERANCE = 0x0000003E;
        public const uint DECODEAPI_CONFIGI_SENDAIMID = 0x0000003F;  
        public const uint DECODEAPI_CONFIGI_GROUPSEPARATOR = 0x00000040;
        public const uint DECODEAPI_CONFIGI_BEEP_SUCCESS_ENABLE = 0x00000041;
        public const uint DECODEAPI_CONFIGI_BEEP_FAIL_ENABLE = 0x00000042;
        public const uint DECODEAPI_CONFIGI_RDP_MODE_ENABLE = 0x00000043;

        public const uint DECODEAPI_CONFIGI_LAST = 0x00000044;

        /// <summary>
        /// Combined configuration IDs: DECODEAPI_CONFIG 0x00030000 plus the minor index, so
        /// TRIGGER_MODE is 0x00030000 + 0x0D = 0x0003000D.
        /// </summary>
        public const uint DECODEAPI_CONFIG_OEM_INIT = 0x00030001;
        public const uint DECODEAPI_CONFIG_DEFAULT_ALL = 0x00030002;
        public const uint DECODEAPI_CONFIG_DECODE_ENABLE = 0x00030003;
        public const uint DECODEAPI_CONFIG_RESULT_TARGET = 0x00030004;
        /// <summary>
        /// Declared ahead of RESULT_TYPE although its value is one higher. The values follow the
        /// minor indexes, not the line order, so reordering these lines changes nothing.
        /// </summary>
        public const uint DECODEAPI_CONFIG_RESULT_SYM_ID_ENABLE = 0x00030006;
        public const uint DECODEAPI_CONFIG_RESULT_TYPE = 0x00030005;
        /// <summary>
        /// The ID aDecodeGetResult uses to copy a whole DECODE_RESULT out of the library. It is
        /// read through a pointer and the struct's size, not through the number argument.
        /// </summary>
        public const uint DECODEAPI_CONFIG_RESULT = 0x00030007;
        public const uint DECODEAPI_CONFIG_PREFIX_ENABLE = 0x00030008;  
        public const uint DECODEAPI_CONFIG_PREFIX = 0x00030009;
        public const uint DECODEAPI_CONFIG_POSTFIX_ENABLE = 0x0003000A;
        public const uint DECODEAPI_CONFIG_POSTFIX = 0x0003000B;
        public const uint DECODEAPI_CONFIG_TERMINATOR = 0x0003000C;
        /// <summary>
        /// aDecodeIsValidTriggerMode accepts only 0, 1 and 2, but the setter for this ID passes any
        /// value through without checking.
        /// </summary>
        public const uint DECODEAPI_CONFIG_TRIGGER_MODE = 0x0003000D;
        public const uint DECODEAPI_CONFIG_TRIGGER_INTERVAL = 0x0003000E;
        public const uint DECODEAPI_CONFIG_TRIGGER_ON = 0x0003000F;
        public const uint DECODEAPI_CONFIG_TRIGGER_ENABLE = 0x00030010;
        public const uint DECODEAPI_CONFIG_TRIGGER_TIMEOUT = 0x00030011;
        public const uint DECODEAPI_CONFIG_LINEAR_SECURITY_LEVEL = 0x00030012;
        public const uint DECODEAPI_CONFIG_BIDIRECTIONAL_MODE = 0x00030013;
        public const uint DECODEAPI_CONFIG_CENTER_WINDOW_ENABLE = 0x00030014;
        public const uint DECODEAPI_CONFIG_DECODE_MODE = 0x00030015;
        public const uint DECODEAPI_CONFIG_DECODE_DELAY = 0x00030016;
        public const uint DECODEAPI_CONFIG_LIGHT_MODE = 0x00030017;
        public const uint DECODEAPI_CONFIG_AIM_ON = 0x00030018;
        public const uint DECODEAPI_CONFIG_ILLUM_ON = 0x00030019;
        public const uint DECODEAPI_CONFIG_ENGINE_CONFIG = 0x0003001A;
        public const uint DECODEAPI_CONFIG_LED_ENABLE = 0x0003001B;
        public const uint DECODEAPI_CONFIG_BEEP_ENABLE = 0x0003001C;
        public const uint DECODEAPI_CONFIG_BEEP_SCALE = 0x0003001D;
        public const uint DECODEAPI_CONFIG_BEEP_SUCCESS_FILE = 0x0003001E;
        public const uint DECODEAPI_CONFIG_BEEP_FAIL_FILE = 0x0003001F;
        public const uint DECODEAPI_CONFIG_VIBRATOR_ENABLE = 0x00030020;
        public const uint DECODEAPI_CONFIG_VIBRATOR_SUCCESS_INTERVAL = 0x00030021;
        public const uint DECODEAPI_CONFIG_VIBRATOR_FAIL_INTERVAL = 0x00030022;
        public const uint DECODEAPI_CONFIG_REDUNDANCY_LEVEL = 0x00030023;
        public const uint DECODEAPI_CONFIG_SECURITY_LEVEL = 0x00030024;
        public const uint DECODEAPI_CONFIG_BIDIRECTIONAL_REDUNDENCY = 0x00030025;
        public const uint DECODEAPI_CONFIG_STITCHING_ENABLE = 0x00030026;
        public const uint DECODEAPI_CONFIG_STITCHING_LEVEL = 0x00030027;
        public const uint DECODEAPI_CONFIG_ALLOW_NON_PROPORTIONAL = 0x00030028;
        public const uint DECODEAPI_CONFIG_ROUNDING_UNCERTAINTY_LEVEL = 0x00030029;
        public const uint DECODEAPI_CONFIG_CLOCK_MODE_24MHZ = 0x0003002A;
        /// <summary>
        /// EXPOSURE_SETTINGS, CENTERWINDOWRECT and OCR_SETTINGS move whole structures through the
        /// pointer and size arguments. ENGINE_CONFIG above does the same but is only ever read.
        /// </summary>
        public const uint DECODEAPI_CONFIG_EXPOSURE_SETTINGS = 0x0003002B;
        public const uint DECODEAPI_CONFIG_OCR_SETTINGS = 0x0003002C;
        public const uint DECODEAPI_CONFIG_INVERSE1DMODE = 0x0003002D;
        public const uint DECODEAPI_CONFIG_POWERSAVEMODE = 0x0003002E;
        public const uint DECODEAPI_CONFIG_POWERSAVETIMEOUT = 0x0003002F;
        public const uint DECODEAPI_CONFIG_CENTERWINDOWRECT = 0x00030030;
        public const uint DECODEAPI_CONFIG_IMAGER_POWER = 0x00030031;
        public const uint DECODEAPI_CONFIG_MULTIPLE_CONFIRM_NUMBER = 0x00030032;
        public const uint DECODEAPI_CONFIG_TRANSLATE = 0x00030033;
        public const uint DECODEAPI_CONFIG_TRIMLEFT = 0x00030034;
        public const uint DECODEAPI_CONFIG_TRIMRIGHT = 0x00030035;
        public const uint DECODEAPI_CONFIG_GETFIRST = 0x00030036;
        public const uint DECODEAPI_CONFIG_GETLAST = 0x00030037;
        public const uint DECODEAPI_CONFIG_SCAN_ANGLE = 0x00030038;
        public const uint DECODEAPI_CONFIG_ADAPTIVE_SCANNING = 0x00030039;
        public const uint DECODEAPI_CONFIG_AIMERENABLE = 0x0003003A;
        public const uint DECODEAPI_CONFIG_AIMERTIMEOUT = 0x0003003B;
        public const uint DECODEAPI_CONFIG_MULTIDECODE_ENABLE = 0x0003003C;
        public const uint DECODEAPI_CONFIG_SAME_READ_VALIDATAION = 0x0003003D;
        public const uint DECODEAPI_CONFIG_CENTER_WINDOW_TOLERANCE = 0x0003003E;
        public const uint DECODEAPI_CONFIG_SENDAIMID = 0x0003003F;
        public const uint DECODEAPI_CONFIG_GROUPSEPARATOR = 0x00030040;
        public const uint DECODEAPI_CONFIG_BEEP_SUCCESS_ENABLE = 0x00030041;
        public const uint DECODEAPI_CONFIG_BEEP_FAIL_ENABLE = 0x00030042;
        public const uint DECODEAPI_CONFIG_RDP_MODE_ENABLE = 0x00030043;

        // Image message
        public const uint DECODEAPI_IMAGE = 0x00040000;
        /// <summary>
        /// Minor indexes of the image group, 0x01 to 0x08, combined with DECODEAPI_IMAGE 0x00040000
        /// to form the IDs below.
        /// </summary>
        public const uint DECODEAPI_IMAGEI_STREAM_INIT = 0x00000001;
        public const uint DECODEAPI_IMAGEI_STREAM_START = 0x00000002;
        public const uint DECODEAPI_IMAGEI_STREAM_READ = 0x00000003;
        public const uint DECODEAPI_IMAGEI_STREAM_STOP = 0x00000004;
        public const uint DECODEAPI_IMAGEI_STREAM_WIDTH_HEIGHT = 0x00000005;
        public const uint DECODEAPI_IMAGEI_CAPTURE = 0x00000006;
        public const uint DECODEAPI_IMAGEI_CAPTURE_WIDTH_HEIGHT = 0x00000007;
        public const uint DECODEAPI_IMAGEI_SCANIMAGEMODE = 0x00000008;
        public const uint DECODEAPI_IMAGEI_LAST = 0x00000009;

        /// <summary>
        /// The stream IDs each drive a separate wrapper: init, start, read and stop. The class
        /// keeps no stream state and enforces no order between those calls.
        /// </summary>
        public const uint DECODEAPI_IMAGE_STREAM_INIT = 0x00040001;
        public const uint DECODEAPI_IMAGE_STREAM_START = 0x00040002;
        public const uint DECODEAPI_IMAGE_STREAM_READ = 0x00040003;
        public const uint DECODEAPI_IMAGE_STREAM_STOP = 0x00040004;
        public const uint DECODEAPI_IMAGE_STREAM_WIDTH_HEIGHT = 0x00040005;
        public const uint DECODEAPI_IMAGE_CAPTURE = 0x00040006;
        public const uint DECODEAPI_IMAGE_CAPTURE_WIDTH_HEIGHT = 0x00040007;
        public const uint DECODEAPI_IMAGE_SCANIMAGEMODE = 0x00040008;

        // Symbol property message
        public const uint DECODEAPI_SYMPROP = 0x00050000;

        // Windows Messages
        internal const int WM_USER = 0x00000400;
        /// <summary>
        /// Message numbers the library posts to the registered window when a decode or an image
        /// finishes. CScanMsgWnd.WndProc matches on exactly these values, so they must equal what
        /// the library sends.
        /// </summary>
        internal const int WM_DECODE_DONE = 31607;
        internal const int WM_IMAGE = 31608;

        // Decode API header definition (DecodeApi.h)

        // Declaration of static functions
        [DllImport("PM_DecodeApi.dll")]
        public static extern bool DecodeApiInit();

        /// <summary>
        /// Releases the library. The constructor calls it even when DecodeApiInit failed, and Close
        /// calls it after switching the result type to 2.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern bool DecodeApiDeinit();

        /// <summary>
        /// Generic setter. dwApiIndex picks the setting. A scalar value travels in dwNumber with
        /// pBuffer zero and dwSize 0, while text and structures travel in pBuffer with dwSize. The
        /// wrappers return its uint status unchanged, and aDecodeSymSetEnableAll treats a 0 from
        /// the symbol-level setter as failure.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern uint DecodeApiSet(uint dwApiIndex,
			    IntPtr pBuffer,
			    uint dwSize,
			    uint dwNumber);

        /// <summary>
        /// Generic getter with the same ID and buffer scheme. A scalar result comes back through
        /// pdwNumber, and for text getters the same pointer receives a size. The struct getters
        /// pass null for pdwNumber and rely on pBuffer alone.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe uint DecodeApiGet(uint dwApiIndex,
		        IntPtr pBuffer,
		        uint dwSize,
		        uint dwNumber,
                uint *pdwNumber);

        /// <summary>
        /// Per-symbology setter. symIndex is a BAR_TYPE value, propIndex a PROP_TYPE value and n
        /// the scalar, so enabling CODE128 sends (13, 2, 0, 1).
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern uint aDecodeSetSymProp(uint symIndex,
                                                    uint propIndex,
                                                    IntPtr p,
                                                    uint n);

        /// <summary>
        /// Per-symbology getter. n is also an input, carrying for example the local property index
        /// in aDecodeSymGetLocalPropName, and pn receives scalar results.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe uint aDecodeGetSymProp(uint symIndex,
		        uint propIndex,
		        IntPtr p,
		        uint n,
                uint *pn);

        /// <summary>
        /// Batch forms that take a pointer to a contiguous SYM_PROP table and its entry count n;
        /// keepGoing is passed through unchanged.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe uint aDecodeSetSymProps(SYM_PROP* pSymPropTable,
                                                            int n,
                                                            uint keepGoing);

        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe uint aDecodeGetSymProps(SYM_PROP* pSymPropTable,
                                                            int n,
                                                            uint keepGoing);


        /// <summary>
        /// Takes a pointer to a BMP_FORMAT plus a width and height and returns the library's result
        /// as an IntPtr. aDecodeImageCreateDibBMPFORMAT is the instance wrapper around it.
        /// </summary>
        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe IntPtr aDecodeImageCreateDib(
		    BMP_FORMAT* pBmpFromat,
		    int w,
		    int h);

        [DllImport("PM_DecodeApi.dll")]
        public static extern unsafe uint aDecodeImageDestroyDib(
		        uint dwApiIndex,
		        IntPtr p1,
		        IntPtr p2,
		        uint n,
                uint* pn);

        protected uint DECODEAPI_CONTROL_SET = 0x80000000;
        protected uint DECODEAPI_CONTROL_GET_MASK = 0x7FFFFFFF;

        /// <summary>
        /// Hidden window whose Hwnd the constructor registers as the result target, so the
        /// library's completion messages arrive in WndProc. It keeps a back reference to the owning
        /// CDecodeApi and writes that object's err field directly.
        /// </summary>
        internal class CScanMsgWnd : MessageWindow
        {
            private CDecodeApi _scanclass;

            public CScanMsgWnd(CDecodeApi scannerClass)
            {
                _scanclass = scannerClass;
            }

            /// <summary>
            /// For both messages, LParam is copied into err before the handler runs, so err and the
            /// event's iError describe this message. Every message, handled or not, still goes on
            /// to base.WndProc.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_DECODE_DONE:
                        _scanclass.err = m.LParam.ToInt32();
                        _scanclass.CallScanMsgEventHandle();
                        break;
                    case WM_IMAGE:
                        _scanclass.err = m.LParam.ToInt32();
                        _scanclass.CallImageMsgEventHandle();
                        break;
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Both events are raised from WndProc, which runs on the thread that created scanMsgWnd,
        /// the one that constructed this object. That thread must be pumping messages for either
        /// event to fire.
        /// </summary>
        public event ScannerEventHandler OnScanned;
        public event ImageEventHandler OnImage;
        internal CScanMsgWnd scanMsgWnd;
        /// <summary>
        /// Error code from the LParam of the latest WM_DECODE_DONE or WM_IMAGE. It is shared by
        /// both events and overwritten on each message.
        /// </summary>
        internal int err;
        /// <summary>
        /// Holds the result of DecodeApiInit from the constructor; Close leaves it unchanged.
        /// </summary>
        public bool bDecodeApi;
        /// <summary>
        /// Last result copied out by CallScanMsgEventHandle. It still holds that result after
        /// OnScanned returns, so code can read fields the event doesn't carry, such as wcsSymName,
        /// dwDecodeLength or dwDecodeTimeMillisecond.
        /// </summary>
        public DECODE_RESULT m_decodeResult = new DECODE_RESULT();
        /// <summary>
        /// Order matters here. The message window is created before DecodeApiInit so that its Hwnd
        /// exists to register. Registration happens only after a successful init that reports a
        /// nonzero module type. On a failed init or a module type of 0, no result target is set and
        /// neither event ever fires for this instance.
        /// </summary>
        public unsafe CDecodeApi()
        {
            // Error recovery
            try
            {
                if (bDecodeApi)
                {
                    Close();
                    scanMsgWnd.Dispose();
                }
            }
            catch (Exception)
            {
            }
            // Created unconditionally, so the window exists even when the library fails to
            // initialize.
            scanMsgWnd = new CScanMsgWnd(this);
            bDecodeApi = DecodeApiInit();
            if (bDecodeApi)
            {
                uint moduleType;
                aDecodeGetModuleType(&moduleType);
                // Module type 0 skips both configuration calls, leaving result delivery unset.
                if (moduleType != (uint)MODULE_TYPE.DCD_MODULE_TYPE_NONE)
                {
                    // Pointing the library at this window's handle is what routes WM_DECODE_DONE
                    // and WM_IMAGE into CScanMsgWnd. Result type 0 is then selected, the same
                    // setting Close later switches to 2.
                    aDecodeSetResultTarget(scanMsgWnd.Hwnd);
                    aDecodeSetResultType((uint)RESULTTYPE.DCD_RESULT_USERMSG);
                }
            }
            else
            {
                // On failure Deinit is still called and bDecodeApi stays false. The message window
                // exists either way.
                DecodeApiDeinit();
            }

        }

        /// <summary>
        /// Empty finalizer: nothing is released when the object is collected, so Close must be
        /// called explicitly.
        /// </summary>
        ~CDecodeApi()
        {
        }

        /// <summary>
        /// Switches the result type to 2 and then deinitializes, undoing the constructor's setup in
        /// reverse order. It also disposes scanMsgWnd but does not reset bDecodeApi.
        /// </summary>
        public void Close()
        {
            aDecodeSetResultType((uint)RESULTTYPE.DCD_RESULT_COPYPASTE);
            DecodeApiDeinit();
            DisposeMsgWnd();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeMsgWnd();
            }
            base.Dispose(disposing);
        }

        private void DisposeMsgWnd()
        {
            if (scanMsgWnd != null)
            {
                scanMsgWnd.Dispose();
                scanMsgWnd = null;
            }
        }

        /// <summary>
        /// Packs a fixed version into one uint, one byte per part: (1 &lt;&lt; 24) | (1 &lt;&lt;
        /// 16) | (9 &lt;&lt; 8) = 0x01010900 = 16845056. Major sits in the top byte, then minor,
        /// then revision, and the low byte is zero. This is a constant of the class, not a query;
        /// aDecodeGetAPIVersion asks the library instead.
        /// </summary>
        public uint aDecodeApiGetVersion()
        {
            //DECODE_API_MAJOR.DECODE_API_MINOR.DECODE_API_REV
            return ((1 << 24) | (1 << 16) | (9 << 8));
        }

        /// <summary>
        /// True for exactly 0, 1 and 2. aDecodeSetTriggerMode does not call it, so a caller that
        /// wants the check must run it first.
        /// </summary>
        public bool aDecodeIsValidTriggerMode(uint dwTriggerMode)
        {
            return (dwTriggerMode == 0 || 1 == dwTriggerMode ||
                2 == dwTriggerMode);
        }

        /// <summary>
        /// Allocates an unmanaged block of Marshal.SizeOf(DECODE_RESULT) bytes and has the library
        /// fill it. It then copies the block into m_decodeResult and raises OnScanned with the
        /// extended text. The finally frees the block even when a handler throws, so an exception
        /// leaves no unmanaged memory behind.
        /// </summary>
        public void CallScanMsgEventHandle()
        {
            int size = Marshal.SizeOf(typeof(DECODE_RESULT));
            IntPtr pData = Marshal.AllocHGlobal(size);
            try
            {
                aDecodeGetResult(pData);
                String strValue = "";
                // PtrToStructure builds new managed strings from the inline fields. m_decodeResult
                // therefore no longer depends on pData once the block is freed below.
                m_decodeResult = (DECODE_RESULT)Marshal.PtrToStructure(
                      pData, typeof(DECODE_RESULT));
                strValue = m_decodeResult.wcsDecodeValueEx;
                // Even with no subscribers the result has already been copied into m_decodeResult,
                // so the latest decode stays readable.
                if (OnScanned != null)
                {
                    OnScanned(strValue,1, m_decodeResult.dwSymType, err);
                }

            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
        }

        /// <summary>
        /// Carries no image data: it forwards only the err value WndProc stored, with 1 as the
        /// size.
        /// </summary>
        public void CallImageMsgEventHandle()
        {
            if (OnImage != null)
            {
                OnImage(1, err);
            }
        }

        /// <summary>
        /// Returns the value that aDecodeGetModuleType writes; the native status code is not
        /// returned. This is the value aDecodeSymSetEnableAll branches on, for example 7 selects
        /// Se955Sym.
        /// </summary>
        public unsafe uint DecodeGetModuleType()
        {
            uint moduleType;
            aDecodeGetModuleType(&moduleType);

            return moduleType;
        }

        /// <summary>
        /// No buffer is involved, so size and number are 0 and the scalar comes back through the
        /// out-pointer.
        /// </summary>
        public unsafe uint aDecodeGetModuleType(uint *pdwModuleType)
        {
            return DecodeApiGet(DECODEAPI_INFO_MODULE_TYPE, (IntPtr)(0),
			    0, 0, pdwModuleType);
        }

        /// <summary>
        /// Text getters share one shape. The caller's char buffer goes in as pBuffer with MAX_PATH
        /// as its declared size, and pdwSize receives a size back. The buffer should hold MAX_PATH
        /// characters, because that is the capacity declared to the library whatever the pointer's
        /// real extent.
        /// </summary>
        public unsafe uint aDecodeGetModuleName(char* wcsModuleName, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_INFO_MODULE_NAME, (IntPtr)wcsModuleName,
			    MAX_PATH, 0, pdwSize);
        }

        public unsafe uint aDecodeGetModuleVersion(char* wcsModuleVersion, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_INFO_MODULE_VERSION, (IntPtr)
                wcsModuleVersion, MAX_PATH, 0, pdwSize);
        }

        public unsafe uint aDecodeGetAPIVersion(char *wcsAPIVersion, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_INFO_API_VERSION, (IntPtr)wcsAPIVersion,
                MAX_PATH, 0, pdwSize);
        }

        public unsafe uint aDecodeGetDriverVersion(char *wcsDriverVersion, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_INFO_DRIVER_VERSION, (IntPtr)wcsDriverVersion,
                MAX_PATH, 0, pdwSize);
        }


        /// <summary>
        /// The flag arrives in pIsSupported2D. aDecodeSymSetEnableAll does not read it; it picks
        /// its table by module type alone.
        /// </summary>
        public unsafe uint aDecodeGetSupport2D(uint *pIsSupported2D)
        {
            return DecodeApiGet(DECODEAPI_INFO_SUPPORT_2D, (IntPtr)0,
                0, 0, pIsSupported2D);
        }

        /// <summary>
        /// Commands without a value: buffer, size and number are all zero.
        /// </summary>
        public unsafe uint aDecodeOemInit()
        {
            return DecodeApiSet(DECODEAPI_CONFIG_OEM_INIT, (IntPtr)0,
                0, 0);
        }

        public unsafe uint aDecodeSetDefaultAll()
        {
            return DecodeApiSet(DECODEAPI_CONFIG_DEFAULT_ALL, (IntPtr)0,
                0, 0);
        }

        /// <summary>
        /// Scalar setters put the value in dwNumber with zero buffer and size. The value passes
        /// through unchanged, so no range is checked on this side.
        /// </summary>
        public unsafe uint aDecodeSetDecodeEnable(uint bEnable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_DECODE_ENABLE, (IntPtr)0,
			    0, bEnable);
        }

        public unsafe uint aDecodeGetDecodeEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_DECODE_ENABLE, (IntPtr)0,
                0, 0, pEnable);
        }

        /// <summary>
        /// The window handle is narrowed through ToInt32 so it fits the uint number argument. The
        /// constructor passes scanMsgWnd.Hwnd here.
        /// </summary>
        public unsafe uint aDecodeSetResultTarget(IntPtr hResultTarget)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_RESULT_TARGET, (IntPtr)0,
                0, (uint)hResultTarget.ToInt32());
        }

        /// <summary>
        /// The IntPtr out-pointer is reinterpreted as uint*, so the library writes a 32-bit value
        /// into the IntPtr's storage.
        /// </summary>
        public unsafe uint aDecodeGetResultTarget(IntPtr *phResultTarget)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_RESULT_TARGET, 
			    (IntPtr)0,
			    0, 0, (uint*)phResultTarget);
        }

        /// <summary>
        /// The constructor sets 0 and Close sets 2; those are the only values this class itself
        /// uses.
        /// </summary>
        public unsafe uint aDecodeSetResultType(uint dwResultType)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_RESULT_TYPE, (IntPtr)0,
			    0, dwResultType);
        }

        public unsafe uint aDecodeGetResultType(uint *pdwResultType)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_RESULT_TYPE, (IntPtr)0,
			    0, 0, pdwResultType);
        }

        public unsafe uint aDecodeSetRdpModeEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_RDP_MODE_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetRdpModeEnable(uint *pEnabled)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_RDP_MODE_ENABLE, (IntPtr)0,
			    0, 0, pEnabled);
        }

        public unsafe uint aDecodeSetResultSymIdEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_RESULT_SYM_ID_ENABLE,
			    (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetResultSymIdEnable(uint *pEnabled)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_RESULT_SYM_ID_ENABLE,
			    (IntPtr)0,
			    0, 0, pEnabled);
        }

        /// <summary>
        /// Declares the full marshaled size of DECODE_RESULT and passes null for the number
        /// pointer, so the whole result lands in pDecodeResult. CallScanMsgEventHandle allocates
        /// that block and frees it afterwards.
        /// </summary>
        public unsafe uint aDecodeGetResult(IntPtr pDecodeResult )
        {
            return DecodeApiGet(DECODEAPI_CONFIG_RESULT, pDecodeResult,
			    (uint)Marshal.SizeOf(typeof(DECODE_RESULT)), 0, null);
        }

        public unsafe uint aDecodeSetPrefixEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_PREFIX_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetPrefixEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_PREFIX_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        /// <summary>
        /// Declares MAX_PATH as the size of the prefix text however long it actually is. The
        /// caller's characters must stay pinned for the call, for example inside a fixed block.
        /// </summary>
        public unsafe uint aDecodeSetPrefix(
		    char *wcsPrefix)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_PREFIX, (IntPtr)wcsPrefix,
			    MAX_PATH, 0);
        }

        public unsafe uint aDecodeGetPrefix(
		    char *wcsPrefix, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_PREFIX, (IntPtr)wcsPrefix,
			    MAX_PATH, 0, pdwSize);
        }

        public unsafe uint aDecodeSetPostfixEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_POSTFIX_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetPostfixEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_POSTFIX_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        /// <summary>
        /// Same shape as the prefix setter, with the same declared MAX_PATH capacity.
        /// </summary>
        public unsafe uint aDecodeSetPostfix(char *wcsPostfix)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_POSTFIX, (IntPtr)wcsPostfix,
			    MAX_PATH, 0);
        }

        public unsafe uint aDecodeGetPostfix(char *wcsPostfix, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_POSTFIX, (IntPtr)wcsPostfix,
			    MAX_PATH, 0, pdwSize);
        }

        /// <summary>
        /// Unlike prefix and postfix, which are text, the terminator is a scalar code passed in
        /// dwNumber.
        /// </summary>
        public unsafe uint aDecodeSetTerminator(uint dwTerminator)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TERMINATOR, (IntPtr)0,
			    0, dwTerminator);
        }

        public unsafe uint aDecodeGetTerminator(uint *pdwTerminator)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_TERMINATOR, (IntPtr)0,
			    0, 0, pdwTerminator);
        }

        /// <summary>
        /// Values outside 0 to 2 are not rejected here; aDecodeIsValidTriggerMode is the separate
        /// check for that range.
        /// </summary>
        public unsafe uint aDecodeSetTriggerMode(uint dwTriggerMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TRIGGER_MODE, (IntPtr)0,
			    0, dwTriggerMode);
        }

        public unsafe uint aDecodeGetTriggerMode(uint *pdwTriggerMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_TRIGGER_MODE, (IntPtr)0,
		        0, 0, pdwTriggerMode);
        }

        public unsafe uint aDecodeSetTriggerInterval(uint dwTriggerInterval)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TRIGGER_INTERVAL, (IntPtr)0,
			    0, dwTriggerInterval);
        }

        public unsafe uint aDecodeGetTriggerInterval(uint *pdwTriggerInterval)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_TRIGGER_INTERVAL, (IntPtr)0,
			    0, 0, pdwTriggerInterval);
        }

        /// <summary>
        /// A plain scalar through dwNumber, like the other trigger settings.
        /// </summary>
        public unsafe uint aDecodeSetTriggerOn(uint dwTriggerOn)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TRIGGER_ON, (IntPtr)0,
			    0, dwTriggerOn);
        }

        public unsafe uint aDecodeSetTriggerEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TRIGGER_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetTriggerEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_TRIGGER_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        public unsafe uint aDecodeSetTriggerTimeout(uint dwTriggerTimeout)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_TRIGGER_TIMEOUT, (IntPtr)0,
			    0, dwTriggerTimeout);
        }

        public unsafe uint aDecodeGetTriggerTimeout(uint *pdwTriggerTimeout)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_TRIGGER_TIMEOUT, (IntPtr)0,
			    0, 0, pdwTriggerTimeout);
        }

        public unsafe uint aDecodeSetLedEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_LED_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetLedEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_LED_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        /// <summary>
        /// Beeping has an overall switch and separate success and fail switches, each with its own
        /// ID. This class sets each one independently and enforces no relation between them.
        /// </summary>
        public unsafe uint aDecodeSetBeepEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BEEP_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetBeepEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BEEP_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        public unsafe uint aDecodeSetSuccessBeepEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BEEP_SUCCESS_ENABLE, (IntPtr)0,
                0, enable);
        }

        public unsafe uint aDecodeGetSuccessBeepEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BEEP_SUCCESS_ENABLE, (IntPtr)0,
                0, 0, pEnable);
        }

        public unsafe uint aDecodeSetFailBeepEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BEEP_FAIL_ENABLE, (IntPtr)0,
                0, enable);
        }

        public unsafe uint aDecodeGetFailBeepEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BEEP_FAIL_ENABLE, (IntPtr)0,
                0, 0, pEnable);
        }

        /// <summary>
        /// Passes a file path as text with MAX_PATH declared as its size, the standard Windows path
        /// limit.
        /// </summary>
        public unsafe uint aDecodeSetBeepSuccessFile(char *wcsBeepSuccessFile)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BEEP_SUCCESS_FILE,
			    (IntPtr)wcsBeepSuccessFile,
			    MAX_PATH, 0);
        }

        public unsafe uint aDecodeGetBeepSuccessFile(char *wcsBeepSuccessFile, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BEEP_SUCCESS_FILE,
			    (IntPtr)wcsBeepSuccessFile,
			    MAX_PATH, 0, pdwSize);
        }

        public unsafe uint aDecodeSetBeepFailFile(char *wcsBeepFailFile)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BEEP_FAIL_FILE,
			    (IntPtr)wcsBeepFailFile,
			    MAX_PATH, 0);
        }

        public unsafe uint aDecodeGetBeepFailFile(char *wcsBeepFailFile, uint *pdwSize)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BEEP_FAIL_FILE,
			    (IntPtr)wcsBeepFailFile,
			    MAX_PATH, 0, pdwSize);
        }

        /// <summary>
        /// The vibrator switch and its success and fail intervals are three independent IDs, each
        /// set as a scalar.
        /// </summary>
        public unsafe uint aDecodeSetVibratorEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_VIBRATOR_ENABLE, (IntPtr)0,
			    0, enable);
        }

        public unsafe uint aDecodeGetVibratorEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_VIBRATOR_ENABLE, (IntPtr)0,
			    0, 0, pEnable);
        }

        public unsafe uint aDecodeSetVibratorSuccessInterval(uint dwVibratorSuccessInterval)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_VIBRATOR_SUCCESS_INTERVAL,
			    (IntPtr)0,
			    0, dwVibratorSuccessInterval);
        }

        public unsafe uint aDecodeGetVibratorSuccessInterval(uint *pdwVibratorSuccessInterval)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_VIBRATOR_SUCCESS_INTERVAL,
			    (IntPtr)0,
			    0, 0, pdwVibratorSuccessInterval);
        }

        public unsafe uint aDecodeSetVibratorFailInterval(uint dwVibratorFailInterval)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_VIBRATOR_FAIL_INTERVAL,
			    (IntPtr)0,
			    0, dwVibratorFailInterval);
        }

        public unsafe uint aDecodeGetVibratorFailInterval(uint *pdwVibratorFailInterval)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_VIBRATOR_FAIL_INTERVAL,
			    (IntPtr)0,
			    0, 0, pdwVibratorFailInterval);
        }

        /// <summary>
        /// Sends PROP_TYPE ENABLE (2) with the flag in n, so (16, 1) enables CODE39 by sending (16,
        /// 2, 0, 1).
        /// </summary>
        public unsafe uint aDecodeSymSetEnable(uint symIndex, uint enable)
        {
            return aDecodeSetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_ENABLE, 
			    (IntPtr)0, enable);
        }

        public unsafe uint aDecodeSymGetEnable(uint symIndex, uint *pEnable)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_ENABLE, 
			    (IntPtr)0, 0, pEnable);
        }

        /// <summary>
        /// Chooses a symbology table by module type and calls aDecodeSymSetEnable for each entry
        /// until the NIL (0) terminator. The first 0 return stops the loop and makes the result 0,
        /// leaving entries already processed changed. Types 4 and 5 share It5x00Sym, and 11 and 12
        /// share N560xSym. Any type without a branch, including 0, returns 1 with nothing changed.
        /// Type 7, for instance, walks Se955Sym's 23 entries.
        /// </summary>
        public unsafe uint aDecodeSymSetEnableAll(uint enable)
        {
            uint i;
            // Starts at 1, so a module type without a table, or a table whose every call succeeds,
            // reports 1.
            uint ret = 1;
            uint moduleType;

            // The module type is queried again on every call instead of being cached from the
            // constructor.
            aDecodeGetModuleType(&moduleType);

            if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_SE4500)
            {
                // The loop stops on the 0 sentinel rather than on the array Length, so every table
                // must end with DCD_SYM_NIL. Without it the index runs past the array and throws
                // IndexOutOfRangeException.
                for (i = 0; Se4500Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL; i++)
                {
                    if (0 == aDecodeSymSetEnable(Se4500Sym[i], enable))
                    {
                        ret = 0; 
                        break;
                    }
                }
            }
            else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_SE955)
            {
                for (i = 0; Se955Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL; i++)
                {
                    if (0 == aDecodeSymSetEnable(Se955Sym[i], enable))
                    {
                        ret = 0; 
                        break;
                    }
                }
            }
			else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_SE655)
			{
				for(i=0; Se655Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL ; i++)
				{
					if (0 == aDecodeSymSetEnable(Se655Sym[i], enable))
					{
                        ret = 0; 
                        break;
                    }
				
				}
			}

			else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_IT5300 || moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_IT5100)
			{			
			
				
				for(i=0; It5x00Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL ; i++)
				{
					if (0 == aDecodeSymSetEnable(It5x00Sym[i], enable))
					{
                        ret = 0; 
                        break;
                    }
				
				}

			}
			else if(moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_N4313)
			{
				for(i=0; N4313Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL ; i++)
				{
					if (0 == aDecodeSymSetEnable(N4313Sym[i], enable))
					{
                        ret = 0; 
                        break;
                    }
				}
			}
			

			else if(moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_N5603 || moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_N5600 )
			{

				for(i=0; N560xSym[i] != (uint)BAR_TYPE.DCD_SYM_NIL ; i++)
				{
					if (0 == aDecodeSymSetEnable(N560xSym[i], enable))
					{
                        ret = 0; 
                        break;
                    }
				}
			}

			
           else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_UE966)
            {
                for (i = 0; Ue966Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL; i++)
                {
                    if (0 == aDecodeSymSetEnable(Ue966Sym[i], enable))
                    {
                        ret = 0;
                        break;
                    }
                }
            }

            else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_SE965)
            {
                for (i = 0; Se965Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL; i++)
                {
                    if (0 == aDecodeSymSetEnable(Se965Sym[i], enable))
                    {
                        ret = 0;
                        break;
                    }
                }
            }
			else if (moduleType == (uint)MODULE_TYPE.DCD_MODULE_TYPE_EX25)
	        {
		        for(i=0; Ex25Sym[i] != (uint)BAR_TYPE.DCD_SYM_NIL ; i++)
		        {
			        if (0 == aDecodeSymSetEnable(Ex25Sym[i], enable))
			        {
				        ret = 0; 
				        break;
			        }
		        }
	        }
            return ret;
        }

        /// <summary>
        /// Fills a MAX_PATH char array through a pinned pointer and keeps the characters before the
        /// first null, so five characters followed by a null give a five-character string. The
        /// array starts zeroed, so if nothing is written the result is empty. If no null appears at
        /// all, all 260 characters are kept.
        /// </summary>
        public unsafe string DecodeSymGetName(uint symIndex)
        {
            char[] buffer = new char[MAX_PATH];
            int length = 0;
            // fixed pins the array so the garbage collector cannot move it while the library
            // writes through pName.
            fixed (char* pName = &buffer[0])
            {
                aDecodeSymGetName(symIndex, pName);
                while (length < buffer.Length && buffer[length] != '\0')
                {
                    length++;
                }
            }
            return new string(buffer, 0, length);
        }

        /// <summary>
        /// Passes n as 0 and no size pointer, so the buffer's capacity is not conveyed.
        /// DecodeSymGetName supplies MAX_PATH characters.
        /// </summary>
        public unsafe uint aDecodeSymGetName(uint symIndex, char* pName)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_NAME,
                (IntPtr)pName, 0, null);
        }

        /// <summary>
        /// Reads PROP_TYPE MIN_MAX_ENABLE (5) back as a scalar through pEnable.
        /// </summary>
        public unsafe uint aDecodeSymGetMinMaxEnable(uint symIndex, uint* pEnable)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_MIN_MAX_ENABLE,
                (IntPtr)0, 0, pEnable);
        }

        /// <summary>
        /// Packs both limits into one uint, min in the high 16 bits and max in the low 16. Min 4
        /// and max 48 give (4 &lt;&lt; 16) + 48 = 0x00040030 = 262192. The shifted min has zero low
        /// bits, so the addition acts as a bitwise OR. Max is masked to 16 bits, so 70000 becomes
        /// 4464. Min is not masked, and its bits above 15 shift out of the top.
        /// </summary>
        public unsafe uint aDecodeSymSetMinMax(uint symIndex, int min, int max)
        {
            uint minMax = (uint)((min << 16) + (max & 0xFFFF));
            return aDecodeSetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_MIN_MAX,
                (IntPtr)0, minMax);
        }

        /// <summary>
        /// The identifier is sent as a scalar in n under PROP_TYPE SYMID (9).
        /// </summary>
        public unsafe uint aDecodeSymSetSymId(uint symIndex, uint symId)
        {
            return aDecodeSetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_SYMID,
                (IntPtr)0, symId);
        }

        public unsafe uint aDecodeSymGetSymId(uint symIndex, uint* pSymId)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_SYMID,
                (IntPtr)0, 0, pSymId);
        }

        public unsafe uint aDecodeSymGetLocalPropCount(uint symIndex, uint* pCount)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_LOCAL_PROP_COUNT,
                (IntPtr)0, 0, pCount);
        }

        /// <summary>
        /// localPropIndex travels in n while the name comes back in wszPropName, whose capacity is
        /// not passed.
        /// </summary>
        public unsafe uint aDecodeSymGetLocalPropName(uint symIndex, uint localPropIndex, char* wszPropName)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_LOCAL_PROP_NAME,
                (IntPtr)wszPropName, localPropIndex, null);
        }

        /// <summary>
        /// Encodes the flag and the index in one value: bit 31 set means enable and the low bits
        /// carry the index. Index 3 enabled sends 0x80000003, and disabled sends 3. Only exactly 1
        /// counts as enable, so 2 or any other value disables.
        /// </summary>
        public unsafe uint aDecodeSymSetLocalPropEnable(uint symIndex, uint localPropIndex, uint enable)
        {
            uint value;
            if (enable == 1)
                value = 0x80000000 | localPropIndex;
            else
                value = localPropIndex;
            return aDecodeSetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_LOCAL_PROP_ENABLE,
                (IntPtr)0, value);
        }

        /// <summary>
        /// The getter sends the plain index in n, without the bit-31 flag, and reads the state back
        /// through pEnable.
        /// </summary>
        public unsafe uint aDecodeSymGetLocalPropEnable(uint symIndex, uint localPropIndex, uint* pEnable)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_LOCAL_PROP_ENABLE,
                (IntPtr)0, localPropIndex, pEnable);
        }

		/// <summary>
		/// Table aDecodeSymSetEnableAll uses for module type 7: 23 BAR_TYPE indexes, then the NIL
		/// terminator, which must stay last. The order only sets the order of the enable calls.
		/// </summary>
		protected uint []Se955Sym = { (uint)BAR_TYPE.DCD_SYM_UPCA,
					        (uint)BAR_TYPE.DCD_SYM_UPCE,
					        (uint)BAR_TYPE.DCD_SYM_UPCE1,
					        (uint)BAR_TYPE.DCD_SYM_EAN8,
					        (uint)BAR_TYPE.DCD_SYM_EAN13,
					        (uint)BAR_TYPE.DCD_SYM_BOOKLAND_EAN,
					        (uint)BAR_TYPE.DCD_SYM_CODE128,
					        (uint)BAR_TYPE.DCD_SYM_EAN128,
					        (uint)BAR_TYPE.DCD_SYM_ISBT128,
					        (uint)BAR_TYPE.DCD_SYM_CODE39,
					        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
					        (uint)BAR_TYPE.DCD_SYM_CODE93,
					        (uint)BAR_TYPE.DCD_SYM_CODE11,
					        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_DISCRETE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_CODABAR,
					        (uint)BAR_TYPE.DCD_SYM_MSI,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
					        (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
					        (uint)BAR_TYPE.DCD_SYM_CHINESE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_NIL, };

		/// <summary>
		/// Table for module type 9. It holds the same 23 entries as Se955Sym, kept as a separate
		/// array so either can change without affecting the other.
		/// </summary>
		protected uint []Se655Sym = { (uint)BAR_TYPE.DCD_SYM_UPCA,
					        (uint)BAR_TYPE.DCD_SYM_UPCE,
					        (uint)BAR_TYPE.DCD_SYM_UPCE1,
					        (uint)BAR_TYPE.DCD_SYM_EAN8,
					        (uint)BAR_TYPE.DCD_SYM_EAN13,
					        (uint)BAR_TYPE.DCD_SYM_BOOKLAND_EAN,
					        (uint)BAR_TYPE.DCD_SYM_CODE128,
					        (uint)BAR_TYPE.DCD_SYM_EAN128,
					        (uint)BAR_TYPE.DCD_SYM_ISBT128,
					        (uint)BAR_TYPE.DCD_SYM_CODE39,
					        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
					        (uint)BAR_TYPE.DCD_SYM_CODE93,
					        (uint)BAR_TYPE.DCD_SYM_CODE11,
					        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_DISCRETE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_CODABAR,
					        (uint)BAR_TYPE.DCD_SYM_MSI,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
					        (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
					        (uint)BAR_TYPE.DCD_SYM_CHINESE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_NIL, };

        /// <summary>
        /// Table for module type 8: 40 entries, the linear list of Se955Sym without CHINESE_2OF5
        /// and MATRIX_2OF5 in the middle, followed by postal, stacked and matrix symbologies, then
        /// NIL.
        /// </summary>
        protected uint [] Se4500Sym = {	(uint)BAR_TYPE.DCD_SYM_UPCA, 
				        (uint)BAR_TYPE.DCD_SYM_UPCE,
				        (uint)BAR_TYPE.DCD_SYM_UPCE1, 
				        (uint)BAR_TYPE.DCD_SYM_EAN8, 
				        (uint)BAR_TYPE.DCD_SYM_EAN13, 
				        (uint)BAR_TYPE.DCD_SYM_BOOKLAND_EAN,  
				        (uint)BAR_TYPE.DCD_SYM_CODE128, 
				        (uint)BAR_TYPE.DCD_SYM_EAN128, 
				        (uint)BAR_TYPE.DCD_SYM_ISBT128, 
				        (uint)BAR_TYPE.DCD_SYM_CODE39,
				        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC, 
				        (uint)BAR_TYPE.DCD_SYM_CODE93, 
				        (uint)BAR_TYPE.DCD_SYM_CODE11, 
				        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5, 
				        (uint)BAR_TYPE.DCD_SYM_DISCRETE_2OF5, 
				        (uint)BAR_TYPE.DCD_SYM_CODABAR, 
				        (uint)BAR_TYPE.DCD_SYM_MSI, 
				        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14, 
				        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED, 
                        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
                        (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
				        (uint)BAR_TYPE.DCD_SYM_US_POSTNET, 
				        (uint)BAR_TYPE.DCD_SYM_US_PLANET,
				        (uint)BAR_TYPE.DCD_SYM_UK_POSTAL, 
				        (uint)BAR_TYPE.DCD_SYM_JAPANESE_POSTAL, 
                        (uint)BAR_TYPE.DCD_SYM_AUSTRALIAN_POSTAL, 
				        (uint)BAR_TYPE.DCD_SYM_DUTCH_POSTAL, 
				        (uint)BAR_TYPE.DCD_SYM_USPS_4CB,
                        (uint)BAR_TYPE.DCD_SYM_POST_US4,
				        (uint)BAR_TYPE.DCD_SYM_COMPOSITE, 
				        (uint)BAR_TYPE.DCD_SYM_PDF417, 
                        (uint)BAR_TYPE.DCD_SYM_MICRO_PDF417,
				        (uint)BAR_TYPE.DCD_SYM_DATAMATRIX, 
				        (uint)BAR_TYPE.DCD_SYM_MAXICODE, 
				        (uint)BAR_TYPE.DCD_SYM_QR, 
				        (uint)BAR_TYPE.DCD_SYM_MICRO_QR, 
				        (uint)BAR_TYPE.DCD_SYM_AZTEC, 
				        (uint)BAR_TYPE.DCD_SYM_CHINESE_2OF5, 
				        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5, 
				        (uint)BAR_TYPE.DCD_SYM_KOREAN_POSTAL, 
				        (uint)BAR_TYPE.DCD_SYM_NIL,};

		/// <summary>
		/// Table shared by module types 4 and 5: 50 entries, then NIL. It is the only table with
		/// CODE49, LABEL and GRIDMATRIX.
		/// </summary>
		protected uint []It5x00Sym = {	(uint)BAR_TYPE.DCD_SYM_AZTEC,
				        (uint)BAR_TYPE.DCD_SYM_CODABAR,
				        (uint)BAR_TYPE.DCD_SYM_CODE11,
				        (uint)BAR_TYPE.DCD_SYM_CODE128,
				        (uint)BAR_TYPE.DCD_SYM_CODE39,
				        (uint)BAR_TYPE.DCD_SYM_CODE49,
				        (uint)BAR_TYPE.DCD_SYM_CODE93,
				        (uint)BAR_TYPE.DCD_SYM_COMPOSITE,
				        (uint)BAR_TYPE.DCD_SYM_DATAMATRIX,
				        (uint)BAR_TYPE.DCD_SYM_EAN8,
				        (uint)BAR_TYPE.DCD_SYM_EAN13,
				        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_MAXICODE,
				        (uint)BAR_TYPE.DCD_SYM_MICRO_PDF417,
				        (uint)BAR_TYPE.DCD_SYM_OCR,
				        (uint)BAR_TYPE.DCD_SYM_PDF417,
				        (uint)BAR_TYPE.DCD_SYM_US_POSTNET,
				        (uint)BAR_TYPE.DCD_SYM_QR,
				        (uint)BAR_TYPE.DCD_SYM_RSS,
				        (uint)BAR_TYPE.DCD_SYM_UPCA,
				        (uint)BAR_TYPE.DCD_SYM_UPCE,
				        (uint)BAR_TYPE.DCD_SYM_BPO,
				        (uint)BAR_TYPE.DCD_SYM_CANPOST,
				        (uint)BAR_TYPE.DCD_SYM_AUSTRALIAN_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_IATA_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_CODABLOCK,
				        (uint)BAR_TYPE.DCD_SYM_JAPANESE_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_US_PLANET,
				        (uint)BAR_TYPE.DCD_SYM_DUTCH_POSTAL,
                        (uint)BAR_TYPE.DCD_SYM_MSI,
				        (uint)BAR_TYPE.DCD_SYM_TLCODE39,
				        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
				        (uint)BAR_TYPE.DCD_SYM_CODE32,
                        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
                        (uint)BAR_TYPE.DCD_SYM_PLESSEY,
				        (uint)BAR_TYPE.DCD_SYM_CHINAPOST,
				        (uint)BAR_TYPE.DCD_SYM_KOREAN_POSTAL,
                        (uint)BAR_TYPE.DCD_SYM_TELEPEN,
                        (uint)BAR_TYPE.DCD_SYM_CODE16K,
                        (uint)BAR_TYPE.DCD_SYM_POSICODE,
                        (uint)BAR_TYPE.DCD_SYM_EAN128,    
				        (uint)BAR_TYPE.DCD_SYM_USPS_4CB,    
				        (uint)BAR_TYPE.DCD_SYM_IDTAG,
                        (uint)BAR_TYPE.DCD_SYM_ISBT128,
                        (uint)BAR_TYPE.DCD_SYM_STRAIGHT_2OF5,
                        (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
                        (uint)BAR_TYPE.DCD_SYM_LABEL,
                        (uint)BAR_TYPE.DCD_SYM_HANXIN,
                        (uint)BAR_TYPE.DCD_SYM_GRIDMATRIX,
                        (uint)BAR_TYPE.DCD_SYM_UPCE1,
                        (uint)BAR_TYPE.DCD_SYM_NIL,};

		/// <summary>
		/// Table for module type 10: 23 linear symbologies, including NEC_2OF5, which no other
		/// table lists.
		/// </summary>
		protected uint []N4313Sym = {	(uint)BAR_TYPE.DCD_SYM_CODABAR,
				        (uint)BAR_TYPE.DCD_SYM_CODE39,
				        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_NEC_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_CODE93,
				        (uint)BAR_TYPE.DCD_SYM_STRAIGHT_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_IATA_2OF5,
                        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_CODE11,
				        (uint)BAR_TYPE.DCD_SYM_CODE128,
				        (uint)BAR_TYPE.DCD_SYM_EAN128,
				        (uint)BAR_TYPE.DCD_SYM_TELEPEN,
				        (uint)BAR_TYPE.DCD_SYM_UPCA,
				        (uint)BAR_TYPE.DCD_SYM_UPCE,
				        (uint)BAR_TYPE.DCD_SYM_EAN13,
				        (uint)BAR_TYPE.DCD_SYM_EAN8,
				        (uint)BAR_TYPE.DCD_SYM_MSI,
				        (uint)BAR_TYPE.DCD_SYM_PLESSEY,
				        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
				        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,
				        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
				        (uint)BAR_TYPE.DCD_SYM_CHINAPOST,
				        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
				        (uint)BAR_TYPE.DCD_SYM_NIL,};

		/// <summary>
		/// Table shared by module types 11 and 12: 44 entries, then NIL.
		/// </summary>
		protected uint []N560xSym = {	(uint)BAR_TYPE.DCD_SYM_AZTEC,
				        (uint)BAR_TYPE.DCD_SYM_CODABAR,
				        (uint)BAR_TYPE.DCD_SYM_CODE11,
				        (uint)BAR_TYPE.DCD_SYM_CODE128,
				        (uint)BAR_TYPE.DCD_SYM_CODE39,
				        (uint)BAR_TYPE.DCD_SYM_CODE93,
				        (uint)BAR_TYPE.DCD_SYM_COMPOSITE,
				        (uint)BAR_TYPE.DCD_SYM_DATAMATRIX,
				        (uint)BAR_TYPE.DCD_SYM_EAN8,
				        (uint)BAR_TYPE.DCD_SYM_EAN13,
				        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_MAXICODE,
				        (uint)BAR_TYPE.DCD_SYM_MICRO_PDF417,
				        (uint)BAR_TYPE.DCD_SYM_OCR,
				        (uint)BAR_TYPE.DCD_SYM_PDF417,
				        (uint)BAR_TYPE.DCD_SYM_QR,
				        (uint)BAR_TYPE.DCD_SYM_RSS,
				        (uint)BAR_TYPE.DCD_SYM_UPCA,
				        (uint)BAR_TYPE.DCD_SYM_UPCE,
				        (uint)BAR_TYPE.DCD_SYM_IATA_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_CODABLOCK,
				        (uint)BAR_TYPE.DCD_SYM_MSI,
				        (uint)BAR_TYPE.DCD_SYM_TLCODE39,
                        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
				        (uint)BAR_TYPE.DCD_SYM_CODE32,
				        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
				        (uint)BAR_TYPE.DCD_SYM_TELEPEN,
				        (uint)BAR_TYPE.DCD_SYM_EAN128,
				        (uint)BAR_TYPE.DCD_SYM_ISBT128,
				        (uint)BAR_TYPE.DCD_SYM_STRAIGHT_2OF5,
			            (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
				        (uint)BAR_TYPE.DCD_SYM_HANXIN,
				        (uint)BAR_TYPE.DCD_SYM_UPCE1,
				        (uint)BAR_TYPE.DCD_SYM_CHINAPOST,
				        (uint)BAR_TYPE.DCD_SYM_KOREAN_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_AUSTRALIAN_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_BPO,
				        (uint)BAR_TYPE.DCD_SYM_CANPOST,
				        (uint)BAR_TYPE.DCD_SYM_USPS_4CB,
				        (uint)BAR_TYPE.DCD_SYM_JAPANESE_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_DUTCH_POSTAL,
				        (uint)BAR_TYPE.DCD_SYM_US_PLANET,
				        (uint)BAR_TYPE.DCD_SYM_IDTAG,
				        (uint)BAR_TYPE.DCD_SYM_US_POSTNET,
				        (uint)BAR_TYPE.DCD_SYM_NIL,};

		/// <summary>
		/// Table for module type 13: 23 entries, Se955Sym's list without COUPON_CODE but with
		/// PLESSEY added at the end.
		/// </summary>
		protected uint []Ue966Sym = {		(uint)BAR_TYPE.DCD_SYM_UPCA,
					        (uint)BAR_TYPE.DCD_SYM_UPCE,
					        (uint)BAR_TYPE.DCD_SYM_UPCE1,
					        (uint)BAR_TYPE.DCD_SYM_EAN8,
					        (uint)BAR_TYPE.DCD_SYM_EAN13,
					        (uint)BAR_TYPE.DCD_SYM_BOOKLAND_EAN,
					        (uint)BAR_TYPE.DCD_SYM_CODE128,
					        (uint)BAR_TYPE.DCD_SYM_EAN128,
					        (uint)BAR_TYPE.DCD_SYM_ISBT128,
					        (uint)BAR_TYPE.DCD_SYM_CODE39,
					        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
					        (uint)BAR_TYPE.DCD_SYM_CODE93,
					        (uint)BAR_TYPE.DCD_SYM_CODE11,
					        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_DISCRETE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_CODABAR,
					        (uint)BAR_TYPE.DCD_SYM_MSI,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
					        (uint)BAR_TYPE.DCD_SYM_CHINESE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_PLESSEY,
					        (uint)BAR_TYPE.DCD_SYM_NIL,
	        };

	        /// <summary>
	        /// Table for module type 14: Se955Sym's 23 entries plus KOREAN_POSTAL, 24 in all before
	        /// NIL.
	        /// </summary>
	        protected uint []Se965Sym = {		(uint)BAR_TYPE.DCD_SYM_UPCA,		
					        (uint)BAR_TYPE.DCD_SYM_UPCE,
					        (uint)BAR_TYPE.DCD_SYM_UPCE1,
					        (uint)BAR_TYPE.DCD_SYM_EAN8,
					        (uint)BAR_TYPE.DCD_SYM_EAN13,
					        (uint)BAR_TYPE.DCD_SYM_BOOKLAND_EAN,
					        (uint)BAR_TYPE.DCD_SYM_CODE128,					
					        (uint)BAR_TYPE.DCD_SYM_EAN128,
					        (uint)BAR_TYPE.DCD_SYM_ISBT128,
					        (uint)BAR_TYPE.DCD_SYM_CODE39,
					        (uint)BAR_TYPE.DCD_SYM_TRIOPTIC,
					        (uint)BAR_TYPE.DCD_SYM_CODE93,
					        (uint)BAR_TYPE.DCD_SYM_CODE11,
					        (uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,	
					        (uint)BAR_TYPE.DCD_SYM_DISCRETE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_CODABAR,
					        (uint)BAR_TYPE.DCD_SYM_MSI,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,					
					        (uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
					        (uint)BAR_TYPE.DCD_SYM_COUPON_CODE,
					        (uint)BAR_TYPE.DCD_SYM_CHINESE_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
					        (uint)BAR_TYPE.DCD_SYM_KOREAN_POSTAL,
					        (uint)BAR_TYPE.DCD_SYM_NIL,
	        };

		/// <summary>
		/// Table for module type 15: 38 entries, the only one with INFO_MAIL, INTELLIGENT_MAIL,
		/// STANDARD_2OF5 and SWEDENPOST.
		/// </summary>
		protected uint []Ex25Sym = {	
			(uint)BAR_TYPE.DCD_SYM_AUSTRALIAN_POSTAL,
			(uint)BAR_TYPE.DCD_SYM_AZTEC,
			(uint)BAR_TYPE.DCD_SYM_BPO,
			(uint)BAR_TYPE.DCD_SYM_CANPOST,
			(uint)BAR_TYPE.DCD_SYM_CODABAR,
			(uint)BAR_TYPE.DCD_SYM_CODABLOCK,
			(uint)BAR_TYPE.DCD_SYM_CODE11,
			(uint)BAR_TYPE.DCD_SYM_CODE128,
			(uint)BAR_TYPE.DCD_SYM_ISBT128,
			(uint)BAR_TYPE.DCD_SYM_EAN128,
			(uint)BAR_TYPE.DCD_SYM_CODE39,
			(uint)BAR_TYPE.DCD_SYM_CODE93,
			(uint)BAR_TYPE.DCD_SYM_DATAMATRIX,
			(uint)BAR_TYPE.DCD_SYM_DUTCH_POSTAL,
			(uint)BAR_TYPE.DCD_SYM_UPCA,
			(uint)BAR_TYPE.DCD_SYM_UPCE,
			(uint)BAR_TYPE.DCD_SYM_EAN8,
			(uint)BAR_TYPE.DCD_SYM_EAN13,
			(uint)BAR_TYPE.DCD_SYM_COMPOSITE,
			(uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_14,
			(uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_LIMITED,
			(uint)BAR_TYPE.DCD_SYM_GS1_DATABAR_EXPANDED,
			(uint)BAR_TYPE.DCD_SYM_INFO_MAIL,
			(uint)BAR_TYPE.DCD_SYM_INTELLIGENT_MAIL,
			(uint)BAR_TYPE.DCD_SYM_INTERLEAVED_2OF5,
			(uint)BAR_TYPE.DCD_SYM_JAPANESE_POSTAL,
			(uint)BAR_TYPE.DCD_SYM_MATRIX_2OF5,
			(uint)BAR_TYPE.DCD_SYM_MAXICODE,
			(uint)BAR_TYPE.DCD_SYM_MSI,
			(uint)BAR_TYPE.DCD_SYM_PDF417,
			(uint)BAR_TYPE.DCD_SYM_US_PLANET,
			(uint)BAR_TYPE.DCD_SYM_PLESSEY,
			(uint)BAR_TYPE.DCD_SYM_US_POSTNET,
			(uint)BAR_TYPE.DCD_SYM_QR,
			(uint)BAR_TYPE.DCD_SYM_STANDARD_2OF5,
			(uint)BAR_TYPE.DCD_SYM_SWEDENPOST,
			(uint)BAR_TYPE.DCD_SYM_TELEPEN,
			(uint)BAR_TYPE.DCD_SYM_TLCODE39,
	        (uint)BAR_TYPE.DCD_SYM_NIL,
	        };

        #region 2D image functions

        /// <summary>
        /// Instance wrapper over the static import. The pointers inside the BMP_FORMAT must stay
        /// valid for the duration of the call.
        /// </summary>
        public unsafe IntPtr aDecodeImageCreateDibBMPFORMAT(BMP_FORMAT *pBmpFromat,
			    int w, int h)
        {
            return aDecodeImageCreateDib(pBmpFromat, w, h); 
        }

        /// <summary>
        /// Forwards all five arguments unchanged to the static import and returns its status.
        /// </summary>
        public unsafe uint aDecodeImageDestroyDibBMPFORMAT(uint dwApiIndex, 
			    IntPtr p1, 
			    IntPtr p2, 
			    uint n, 
			    uint *pn)
        {
	        return  aDecodeImageDestroyDib(dwApiIndex, p1, p2, n, pn);
        }

        #endregion 

        /// <summary>
        /// A scalar switch through dwNumber under configuration ID 0x0003002A.
        /// </summary>
        public unsafe uint aDecodeSetClockMode24Mhz(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_CLOCK_MODE_24MHZ,
			    (IntPtr)0,
	            0,
	            enable);
        }

        public unsafe uint aDecodeGetClockMode24Mhz(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_CLOCK_MODE_24MHZ,
			    (IntPtr)0,
	            0,
	            0,
	            pEnable);
        }

        /// <summary>
        /// Takes already-marshaled memory. The caller copies an EXPOSURE_SETTINGS there, for
        /// example with Marshal.StructureToPtr into a block of Marshal.SizeOf bytes, and frees the
        /// block afterwards. The declared size is the struct's 20 bytes.
        /// </summary>
        public uint aDecodeSetExposureSettings(IntPtr psExposure)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_EXPOSURE_SETTINGS, 
                psExposure, 
                (uint)Marshal.SizeOf(typeof(EXPOSURE_SETTINGS)), 
                0);
        }

        /// <summary>
        /// Fills 20 bytes at psExposure and passes null for the number pointer. The caller converts
        /// the block with Marshal.PtrToStructure, the same way CallScanMsgEventHandle reads
        /// results.
        /// </summary>
        public unsafe uint aDecodeGetExposureSettings(IntPtr psExposure) 
        {
            return DecodeApiGet(DECODEAPI_CONFIG_EXPOSURE_SETTINGS,
                psExposure,
                (uint)Marshal.SizeOf(typeof(EXPOSURE_SETTINGS)),
                0,
                null);
        }

        /// <summary>
        /// Declares 16 bytes, the four uint edges of RECT, read from pRect.
        /// </summary>
        public uint aDecodeSetCenterWindowRect(IntPtr pRect)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_CENTERWINDOWRECT,
                pRect,
                (uint)Marshal.SizeOf(typeof(RECT)),
                   0);
        }

        public unsafe uint aDecodeGetCenterWindowRect(IntPtr pRect)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_CENTERWINDOWRECT,
                pRect,
                (uint)Marshal.SizeOf(typeof(RECT)),
                0,
                null);
        }

        /// <summary>
        /// Declares Marshal.SizeOf(OCR_PROP) as the size, so the four template strings travel in
        /// one block.
        /// </summary>
        public uint aDecodeSetOCRTemplates(IntPtr pOCRTemplates)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_OCR_SETTINGS,
                    pOCRTemplates,
                    (uint)Marshal.SizeOf(typeof(OCR_PROP)),
                    0);
        }

        public unsafe uint aDecodeGetOCRTemplates(IntPtr pOCRTemplates)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_OCR_SETTINGS,
                pOCRTemplates,
                (uint)Marshal.SizeOf(typeof(OCR_PROP)),
                0,
                null);
        }

        /// <summary>
        /// Stream commands carry no value, so buffer, size and number are all zero.
        /// </summary>
        public unsafe uint aDecodeImageStreamInit()
        {
            return DecodeApiSet(DECODEAPI_IMAGE_STREAM_INIT,
                (IntPtr)0,
                0,
                0);
        }

        public unsafe uint aDecodeImageStreamStart()
        {
            return DecodeApiSet(DECODEAPI_IMAGE_STREAM_START,
                (IntPtr)0,
                0,
                0);
        }

        /// <summary>
        /// Declares a buffer size of 0 and learns the image size through pdwImageSize. The byte
        /// buffer must be pinned and large enough for the image, since its capacity is not passed.
        /// </summary>
        public unsafe uint aDecodeImageStreamRead(byte* pImageData,
            uint* pdwImageSize)
        {
            return DecodeApiGet(DECODEAPI_IMAGE_STREAM_READ,
                (IntPtr)pImageData,
                0,
                0,
                pdwImageSize);
        }

        public unsafe uint aDecodeImageStreamStop()
        {
            return DecodeApiSet(DECODEAPI_IMAGE_STREAM_STOP,
                (IntPtr)0,
                0,
                0);
        }

        /// <summary>
        /// Same shape as aDecodeImageStreamRead: a pinned buffer with size 0 declared, and the
        /// image size returned through pdwImageSize.
        /// </summary>
        public unsafe uint aDecodeImageCapture(byte* pImageBuffer,
            uint* pdwImageSize)
        {
            return DecodeApiGet(DECODEAPI_IMAGE_CAPTURE, (IntPtr)pImageBuffer, 0, 0, pdwImageSize);
        }

        /// <summary>
        /// Belongs to the image group (0x00040008) rather than the configuration group, but it is a
        /// plain scalar setting like the others.
        /// </summary>
        public unsafe uint aDecodeSetScanImageMode(uint dwImageOn)
        {
            return DecodeApiSet(DECODEAPI_IMAGE_SCANIMAGEMODE,
               (IntPtr)0,
                0, dwImageOn);
        }

        public unsafe uint aDecodeGetScanImageMode(uint* pdwImageOn)
        {
            return DecodeApiGet(DECODEAPI_IMAGE_SCANIMAGEMODE,
               (IntPtr)0,
                0, 0, pdwImageOn);
        }

        /// <summary>
        /// A scalar on/off switch, separate from the rectangle set by aDecodeSetCenterWindowRect
        /// and from the tolerance level.
        /// </summary>
        public unsafe uint aDecodeSetCenterWindowEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_CENTER_WINDOW_ENABLE,
                (IntPtr)0,
                0,
                enable);
        }

        public unsafe uint aDecodeGetCenterWindowEnable(uint* pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_CENTER_WINDOW_ENABLE,
                (IntPtr)0,
                0,
                0,
                pEnable);
        }

        public unsafe uint aDecodeSetDecodeMode(uint dwDecodeMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_DECODE_MODE,
                (IntPtr)0,
                0,
                dwDecodeMode);
        }

        public unsafe uint aDecodeGetDecodeMode(uint *pdwDecodeMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_DECODE_MODE,
                (IntPtr)0,
                0,
                0,
                pdwDecodeMode);
        }

        /// <summary>
        /// The value is named in milliseconds and is passed through dwNumber unchanged.
        /// </summary>
        public unsafe uint aDecodeSetDecodeDelay(uint dwDelayMillisecond)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_DECODE_DELAY,
                (IntPtr)0,
                0,
                dwDelayMillisecond);
        }

        public unsafe uint aDecodeGetDecodeDelay(uint* pdwDelayMillisecond)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_DECODE_DELAY,
                (IntPtr)0,
                0,
                0,
                pdwDelayMillisecond);
        }

        /// <summary>
        /// Despite the Image in its name, this uses the configuration ID LIGHT_MODE (0x00030017),
        /// not one from the image group.
        /// </summary>
        public unsafe uint aDecodeImageSetLightMode(uint dwLightMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_LIGHT_MODE,
                (IntPtr)0,
                0,
                dwLightMode);
        }

        public unsafe uint aDecodeImageGetLightMode(uint *pdwLightMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_LIGHT_MODE,
                (IntPtr)0,
                0,
                0,
                pdwLightMode);
        }

        /// <summary>
        /// Aim and illumination are separate scalar IDs, 0x00030018 and 0x00030019, set
        /// independently of each other.
        /// </summary>
        public unsafe uint aDecodeSetAimOn(uint dwAimOn)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_AIM_ON,
                (IntPtr)0,
                0,
                dwAimOn);
        }

        public unsafe uint aDecodeGetAimOn(uint* pdwAimOn)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_AIM_ON,
                (IntPtr)0,
                0,
                0,
                pdwAimOn);
        }

        public unsafe uint aDecodeSetIllumOn(uint dwIllumOn)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_ILLUM_ON,
                (IntPtr)0,
                0,
                dwIllumOn);
        }

        public unsafe uint aDecodeGetIllumOn(uint* pdwIllumOn)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_ILLUM_ON,
                (IntPtr)0,
                0,
                0,
                pdwIllumOn);
        }

        /// <summary>
        /// Read-only: copies the 68-byte ENGINE_CONFIG into pEnginConfig, which the caller
        /// allocates and converts.
        /// </summary>
        public unsafe uint aDecodeGetEngineConfig(IntPtr pEnginConfig)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_ENGINE_CONFIG,
                pEnginConfig,
                (uint)Marshal.SizeOf(typeof(ENGINE_CONFIG)),
                0,
                null);
        }

        public unsafe uint aDecodeSetInverse1DMode(uint dwInverseMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_INVERSE1DMODE,
                (IntPtr)0,
                0,
                dwInverseMode);
        }

        public unsafe uint aDecodeGetInverse1DMode(uint* pdwInverseMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_INVERSE1DMODE,
                (IntPtr)0,
                0,
                0,
                pdwInverseMode);
        }

        /// <summary>
        /// The linear security level is a scalar ID of its own, separate from the per-symbology
        /// redundancy set through aDecodeSymSetRedundancy.
        /// </summary>
        public unsafe uint aDecodeSetLinearSecurityLevel(uint dwLinearSecurityLevel)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_LINEAR_SECURITY_LEVEL,
                (IntPtr)0,
                0,
                dwLinearSecurityLevel);
        }

        public unsafe uint aDecodeGetLinearSecurityLevel(uint* pdwLinearSecurityLevel)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_LINEAR_SECURITY_LEVEL,
                (IntPtr)0,
                0,
                0,
                pdwLinearSecurityLevel);
        }

        public unsafe uint aDecodeSetBidirectionalMode(uint dwBidirectionalMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_BIDIRECTIONAL_MODE,
                (IntPtr)0,
                0,
                dwBidirectionalMode);
        }

        public unsafe uint aDecodeGetBidirectionalMode(uint* pdwBidirectionalMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_BIDIRECTIONAL_MODE,
                (IntPtr)0,
                0,
                0,
                pdwBidirectionalMode);
        }

        /// <summary>
        /// Power-save mode and its timeout are independent scalar IDs, 0x0003002E and 0x0003002F.
        /// </summary>
        public unsafe uint aDecodeSetPowerSaveMode(uint dwPowerSaveMode)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_POWERSAVEMODE,
                (IntPtr)0,
                0,
                dwPowerSaveMode);
        }

        public unsafe uint aDecodeGetPowerSaveMode(uint* pdwPowerSaveMode)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_POWERSAVEMODE,
                (IntPtr)0,
                0,
                0,
                pdwPowerSaveMode);
        }

        public unsafe uint aDecodeSetPowerSaveTimeOut(uint dwPowerSaveTimeOut)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_POWERSAVETIMEOUT,
                (IntPtr)0,
                0,
                dwPowerSaveTimeOut);
        }

        public unsafe uint aDecodeGetPowerSaveTimeOut(uint* pdwPowerSaveTimeOut)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_POWERSAVETIMEOUT,
                (IntPtr)0,
                0,
                0,
                pdwPowerSaveTimeOut);
        }

        /// <summary>
        /// A per-symbology setting through PROP_TYPE REDUNDANCY (13), so the value applies to one
        /// symIndex at a time.
        /// </summary>
        public unsafe uint aDecodeSymSetRedundancy(uint symIndex, uint redundancy)
        {
            return aDecodeSetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_REDUNDANCY,
                (IntPtr)0, redundancy);
        }

        /// <summary>
        /// aDecodeSymSGetRedundancy reads the same property back through pRedundancy, with n 0.
        /// </summary>
        public unsafe uint aDecodeSymSGetRedundancy(uint symIndex, uint *pRedundancy)
        {
            return aDecodeGetSymProp(symIndex, (uint)PROP_TYPE.DCD_PROP_REDUNDANCY,
                (IntPtr)0, 0, pRedundancy);
        }

        /// <summary>
        /// Imager power is a scalar switch under 0x00030031.
        /// </summary>
        public unsafe uint aDecodeSetImagerPower(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_IMAGER_POWER,
                (IntPtr)0,
                0,
                enable);
        }

        public unsafe uint aDecodeGetImagerPower(uint* pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_IMAGER_POWER,
                (IntPtr)0,
                0,
                0,
                pEnable);
        }

        /// <summary>
        /// The confirm count is sent as a scalar in dwNumber under 0x00030032.
        /// </summary>
        public unsafe uint aDecodeSetMultipleConfirm(uint dwMultiConfirm)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_MULTIPLE_CONFIRM_NUMBER,
                (IntPtr)0,
                0,
                dwMultiConfirm);
        }

        public unsafe uint aDecodeGetMultipleConfirm(uint* pdwMultiConfirm)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_MULTIPLE_CONFIRM_NUMBER,
                (IntPtr)0,
                0,
                0,
                pdwMultiConfirm);
        }

        /// <summary>
        /// The aimer enable and the aimer timeout are separate IDs, 0x0003003A and 0x0003003B.
        /// Neither one changes the other.
        /// </summary>
        public unsafe uint aDecodeSetAimerEnable(uint dwAimerEnable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_AIMERENABLE,
                (IntPtr)0,
                0,
                dwAimerEnable);
        }

        public unsafe uint aDecodeGetAimerEnable(uint* pdwAimerEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_AIMERENABLE,
                (IntPtr)0,
                0,
                0,
                pdwAimerEnable);
        }

        public unsafe uint aDecodeSetAimerTimeOut(uint dwAimerTimeOut)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_AIMERTIMEOUT,
                (IntPtr)0,
                0,
                dwAimerTimeOut);
        }

        public unsafe uint aDecodeGetAimerTimeOut(uint* pdwAimerTimeOut)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_AIMERTIMEOUT,
                (IntPtr)0,
                0,
                0,
                pdwAimerTimeOut);
        }

        public unsafe uint aDecodeSetMultiDecodeEnable(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_MULTIDECODE_ENABLE,
                (IntPtr)0,
                0,
                enable);
        }

        public unsafe uint aDecodeGetMultiDecodeEnable(uint *pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_MULTIDECODE_ENABLE,
                (IntPtr)0,
                0,
                0,
                pEnable);
        }

        /// <summary>
        /// The ID's name is spelled SAME_READ_VALIDATAION. The level goes through dwNumber
        /// unchanged.
        /// </summary>
        public unsafe uint aDecodeSetSameReadDataValidation(uint dwLevel)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_SAME_READ_VALIDATAION,
                (IntPtr)0,
                0,
                dwLevel);
        }

        public unsafe uint aDecodeGetSameReadDataValidation(uint* pdwLevel)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_SAME_READ_VALIDATAION,
                (IntPtr)0,
                0,
                0,
                pdwLevel);
        }

        /// <summary>
        /// A scalar level, one of three independent center-window IDs alongside the enable switch
        /// and the rectangle.
        /// </summary>
        public unsafe uint aDecodeSetCenterWindowTolerance(uint dwLevel)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_CENTER_WINDOW_TOLERANCE,
                (IntPtr)0,
                0,
                dwLevel);
        }

        public unsafe uint aDecodeGetCenterWindowTolerance(uint* pdwLevel)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_CENTER_WINDOW_TOLERANCE,
                (IntPtr)0,
                0,
                0,
                pdwLevel);
        }

        public unsafe uint aDecodeSetSendAimID(uint enable)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_SENDAIMID,
                (IntPtr)0,
                0,
                enable);
        }

        public unsafe uint aDecodeGetSendAimID(uint* pEnable)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_SENDAIMID,
                (IntPtr)0,
                0,
                0,
                pEnable);
        }

        /// <summary>
        /// The separator is a scalar character code in dwNumber, not text through the buffer.
        /// </summary>
        public unsafe uint aDecodeSetGroupSeparator(uint dwGS)
        {
            return DecodeApiSet(DECODEAPI_CONFIG_GROUPSEPARATOR,
                (IntPtr)0,
                0,
                dwGS);
        }

        /// <summary>
        /// Reads the separator code back through pdwGS, with no buffer.
        /// </summary>
        public unsafe uint aDecodeGetGroupSeparator(uint* pdwGS)
        {
            return DecodeApiGet(DECODEAPI_CONFIG_GROUPSEPARATOR,
                (IntPtr)0,
                0,
                0,
                pdwGS);
        }
    }
}
