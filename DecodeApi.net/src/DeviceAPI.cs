/*
 * Defines integer code tables for hardware groups, power and RFID commands, and installed flash,
 * RFID reader and scanner models. A command code puts a major group number from _MAJOR in the
 * upper 16 bits and ORs a minor number into the lower bits. _POWER and _RFID each list their minor
 * numbers, then the combined codes built from them. The model tables are plain lookups, with zero
 * meaning none fitted.
 */
namespace DecodeApi.net
{
#region Enumerations

    /// <summary>
    /// Valid major groups
    /// </summary>
    internal enum _MAJOR
    {
        /// <summary>
        /// Later values are implicit and count up by one, so inserting a member anywhere but
        /// directly above DEVICEAPI_MAJORI_LAST renumbers every later group and every code computed
        /// from it.
        /// </summary>
        DEVICEAPI_MAJORI_UTIL = 1, // 1, Deprecated but retained for compatibility
        DEVICEAPI_MAJORI_VERINFO,  // 2
        DEVICEAPI_MAJORI_SYSINFO,  // 3
        DEVICEAPI_MAJORI_SYSTEM,   // 4
        DEVICEAPI_MAJORI_POWER,    // 5
        DEVICEAPI_MAJORI_TOUCH,    // 6
        DEVICEAPI_MAJORI_KEYBD,    // 7
        DEVICEAPI_MAJORI_BACKLIGHT,// 8
        DEVICEAPI_MAJORI_PHONE,    // 9
        DEVICEAPI_MAJORI_GPS,      // 10
        DEVICEAPI_MAJORI_WIFI,     // 11
        DEVICEAPI_MAJORI_BT,       // 12
        DEVICEAPI_MAJORI_RFID,     // 13
        DEVICEAPI_MAJORI_BUZZER,   // 14
        DEVICEAPI_MAJORI_VIBRATOR, // 15
        DEVICEAPI_MAJORI_LED,      // 16
        DEVICEAPI_MAJORI_GSENSOR,  // 17
        DEVICEAPI_MAJORI_STORAGE,  // 18
        DEVICEAPI_MAJORI_USB,      // 19
        DEVICEAPI_MAJORI_AUDIO,    // 20
        /// <summary>
        /// Sentinel one past the last group (21).
        /// </summary>
        DEVICEAPI_MAJORI_LAST,     // 21
    };

    internal enum _NAND_TYPE_T
    {
        NAND_TYPE_NONE = 0x0000, /* None */

        /// <summary>
        /// The high byte is the character code shifted left 8 bits and the low byte a model number:
        /// 'K' is 0x4B, so 0x4B00 | 0x39 = 0x4B39.
        /// </summary>
        NAND_TYPE_K9F1G08 = (('K' << 8) | 0x39), /* 0x4B39 */
        NAND_TYPE_K9F2G08 = (('K' << 8) | 0x41), /* 0x4B41 */

        NAND_TYPE_NAND01GR3B2B = (('N' << 8) | 0x13), /* 0x4E13 */
        NAND_TYPE_NAND02GR3B2C = (('N' << 8) | 0x23), /* 0x4E23 */

        NAND_TYPE_NAND01GR4B2B = (('N' << 8) | 0x14), /* 0x4E14 */
        NAND_TYPE_NAND02GR4B2C = (('N' << 8) | 0x24), /* 0x4E24 */

        NAND_TYPE_NAND04GW3B2D = (('N' << 8) | 0x43), /* 0x4E43 */

        NAND_TYPE_TOSHIBA2GX16 = (('T' << 8) | 0x24), /* 0x5424 */

        NAND_TYPE_TC58NYG0S3EBAI4 = (('T' << 8) | 0x13), /* 0x5413 */
        NAND_TYPE_TC58NYG1S3EBAI5 = (('T' << 8) | 0x23), /* 0x5423 */
        NAND_TYPE_TC58NYG2S3EBAI5 = (('T' << 8) | 0x43), /* 0x5443 */

        NAND_TYPE_TC58NVG2S3EBAI5 = (('T' << 8) | 0x33), /* 0x5433 */

        NAND_TYPE_MT29F4G16 = (('M' << 8) | 'I'), /* 0x4D49 */

        /// <summary>
        /// Addition binds tighter than |, so 'I' + 1 = 0x4A is evaluated first, then 0x4D00 | 0x4A
        /// = 0x4D4A; the next two entries step the low byte the same way.
        /// </summary>
        NAND_TYPE_MT29F8G16 = (('M' << 8) | 'I' + 1), /* 0x4D4A */
        NAND_TYPE_MT29F1G16 = (('M' << 8) | 'I' + 2), /* 0x4D4B */
        NAND_TYPE_MT29F2G16 = (('M' << 8) | 'I' + 3)  /* 0x4D4C */
    };

    /// <summary>
    /// Minor groups for power major group, and the power group functions
    /// with the major group DEVICEAPI_MAJORI_POWER in the upper 16 bits
    /// <see cref="_MAJOR"/>
    /// </summary>
    internal enum _POWER
    {
        /// <summary>
        /// Minor numbers 1 to 13; each one also needs a combined entry below to form a full command
        /// code.
        /// </summary>
        DEVICEAPI_POWERI_BATTERY_SUSPEND_TIME = 1,
        DEVICEAPI_POWERI_EXTERNAL_SUSPEND_TIME = 2,
        DEVICEAPI_POWERI_IPM_MODE = 3,
        DEVICEAPI_POWERI_BATTERY_INFO = 4,
        DEVICEAPI_POWERI_BATTERY_THRESHOLD = 5,
        DEVICEAPI_POWERI_BUTTON_ENABLE = 6,
        DEVICEAPI_POWERI_BATTERY_HEALTH = 7,        /* Get/Set Battery Health Status */
        DEVICEAPI_POWERI_BATTERY_LED_INDICATOR = 8, /* Get/Set Battery LED Indicator Status */
        DEVICEAPI_POWERI_BATTERY_INFO_EX = 9,       /* Get Battery info.extend */
        DEVICEAPI_POWERI_BATTERY_SERIAL_NO = 10,    /* Get Battery serial-no */

        /* I/F to set control 5V, 3.3V, and all expansion pin interface */

        DEVICEAPI_POWERI_EXP_5V_CONTROL=11,
        DEVICEAPI_POWERI_EXP_3_3V_CONTROL=12,
        DEVICEAPI_POWERI_EXP_RESET_CONTROL=13,


        /// <summary>
        /// Sentinel one past the last minor number; raise it when adding one.
        /// </summary>
        DEVICEAPI_POWERI_LAST = 14,

        /// <summary>
        /// Group base with minor 0: 5 &lt;&lt; 16 = 0x50000.
        /// </summary>
        DEVICEAPI_POWER = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16,
        DEVICEAPI_POWER_BATTERY_SUSPEND_TIME = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_SUSPEND_TIME,
        DEVICEAPI_POWER_EXTERNAL_SUSPEND_TIME = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_EXTERNAL_SUSPEND_TIME,
        DEVICEAPI_POWER_IPM_MODE = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_IPM_MODE,
        /// <summary>
        /// Example: 0x50000 | 4 = 0x50004; the shift is taken from _MAJOR, so these codes follow
        /// any renumbering of the power group.
        /// </summary>
        DEVICEAPI_POWER_BATTERY_INFO = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_INFO,
        DEVICEAPI_POWER_BATTERY_THRESHOLD = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_THRESHOLD,
        DEVICEAPI_POWER_BUTTON_ENABLE = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BUTTON_ENABLE,
        DEVICEAPI_POWER_BATTERY_HEALTH = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_HEALTH,
        DEVICEAPI_POWER_BATTERY_LED_INDICATOR = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_LED_INDICATOR,
        DEVICEAPI_POWER_BATTERY_INFO_EX = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_INFO_EX,
        DEVICEAPI_POWER_BATTERY_SERIAL_NO = (int)_MAJOR.DEVICEAPI_MAJORI_POWER << 16 | DEVICEAPI_POWERI_BATTERY_SERIAL_NO,
        DEVICEAPI_POWER_EXP_5V_CONTROL = (int)_MAJOR.DEVICEAPI_MAJORI_POWER<<16 | DEVICEAPI_POWERI_EXP_5V_CONTROL,
        DEVICEAPI_POWER_EXP_3_3V_CONTROL = (int)_MAJOR.DEVICEAPI_MAJORI_POWER<<16 | DEVICEAPI_POWERI_EXP_3_3V_CONTROL,
        DEVICEAPI_POWER_EXP_RESET_CONTROL = (int)_MAJOR.DEVICEAPI_MAJORI_POWER<<16 | DEVICEAPI_POWERI_EXP_RESET_CONTROL,
    };


    /// <summary>
    /// Minor groups for RFID major group, and the RFID group functions
    /// with the major group DEVICEAPI_MAJORI_RFID (13) in the upper 16 bits
    /// <see cref="_MAJOR"/>
    /// </summary>
    internal enum _RFID
    {
        DEVICEAPI_RFIDI_INFO_FIRMWARE = 1,
        DEVICEAPI_RFIDI_INFO_SERIAL = 2,
        DEVICEAPI_RFIDI_INFO_SAM = 3,
        DEVICEAPI_RFIDI_LAST = 4,

        /// <summary>
        /// The literal 13 equals DEVICEAPI_MAJORI_RFID but is not taken from _MAJOR, so the two
        /// must be kept equal by hand; INFO_SERIAL is 13 &lt;&lt; 16 | 2 = 0xD0002.
        /// </summary>
        DEVICEAPI_RFID = 13 << 16,
        DEVICEAPI_RFID_INFO_FIRMWARE = 13 << 16 | DEVICEAPI_RFIDI_INFO_FIRMWARE,
        DEVICEAPI_RFID_INFO_SERIAL = 13 << 16 | DEVICEAPI_RFIDI_INFO_SERIAL,
        DEVICEAPI_RFID_INFO_SAM = 13 << 16 | DEVICEAPI_RFIDI_INFO_SAM
    }

    /// <summary>
    /// _RFID_TYPE_T
    /// enum 'RFID_TYPE_T'
    /// </summary>
    internal enum _RFID_TYPE_T
    {
        /* Unknown : 0 */
        RFID_TYPE_NONE = 0x00,

        /// <summary>
        /// Reader models use consecutive codes 0x31 to 0x34; casting any other integer to this enum
        /// still succeeds but yields an unnamed value.
        /// </summary>
        RFID_TYPE_MIPS_MTR_R900 = 0x31,
        RFID_TYPE_MINERVA = 0x32,
        RFID_TYPE_ARCONTIA_ARC1300 = 0x33,
        RFID_TYPE_NFC_PM663 = 0x34
    };

    /// <summary>
    /// _SCANNER_TYPE_T
    /// enum 'SCANNER_TYPE_T'
    /// </summary>
    internal enum _SCANNER_TYPE_T
    {
        /// <summary>
        /// -1 is distinct from SCANNER_TYPE_NONE (0), so a check against one does not cover the
        /// other.
        /// </summary>
        SCANNER_TYPE_UNKNOWN = -1,

        SCANNER_TYPE_NONE = 0x0000,     /*  None */

        /* IT4000 SET */
        SCANNER_TYPE_IT4000 = 5,
        SCANNER_TYPE_IT4100 = 6,
        SCANNER_TYPE_IT4300 = 7,

        /* IT5K SET */
        SCANNER_TYPE_IT5100 = 8,
        SCANNER_TYPE_IT5300 = 9,

        /* N3600 i-mager */
        SCANNER_TYPE_N5603 = 12,
        SCANNER_TYPE_N5600 = 13,

        /* IS4800 */
        SCANNER_TYPE_IS4813 = 14,

        /// <summary>
        /// The numbers are not contiguous: 1 to 4, 10, 11, 18, 19 and 24 are unused, and 15 appears
        /// only as SCANNER_HI704A, so values cannot serve as an array index.
        /// </summary>
        SCANNER_TYPE_N4313 = 16,

        SCANNER_TYPE_EX25 = 17,

        SCANNER_TYPE_SE955 = 20,
        SCANNER_TYPE_SE4500 = 21,
        SCANNER_TYPE_SE655 = 22,
        SCANNER_TYPE_SE965 = 23,
        SCANNER_TYPE_UE966 = 25,


        /* Definition of value to Keywords */
        SCANNER_NONE = 0x0000,  /*  None */
        /// <summary>
        /// These entries repeat numbers from above; C# allows duplicate enum values, so ToString on
        /// 8 may return either SCANNER_IT5100 or SCANNER_TYPE_IT5100.
        /// </summary>
        SCANNER_IT5100 = 8,
        SCANNER_IT5300 = 9,
        /// <summary>
        /// The only keyword entry with no SCANNER_TYPE_ counterpart.
        /// </summary>
        SCANNER_HI704A = 15,
        SCANNER_N5603 = 12,
        SCANNER_N5600 = 13
    };
#endregion
}
