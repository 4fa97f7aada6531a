/*
 * Holds the static state shared by every printer manager instance: a PrintCE registry path, a
 * string-keyed table of PrintInfo entries, the current PrintCE object with its PrintInfo, and
 * several flag, number and string values.
 */
namespace DalvaTix.AppForestry.Systems.Printer;

using OpenNETCF.ORM;
using PrintCENet;
using System.Collections.Generic;
using System.Drawing.Imaging;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;

internal abstract partial class wfPrinterManager
{
    /// <summary>
    /// Verbatim string, so each backslash pair stays in the value exactly as written.
    /// </summary>
    private const string RootKey = @"HKEY_CURRENT_USER\\Software\\IneSoft\\PrintCE\\Bluetooth(Microsoft)";

    /// <summary>
    /// Readonly, so it can be assigned only in a static initializer or static constructor of this
    /// class.
    /// </summary>
    private static readonly Dictionary<string, PrintInfo> PrintInfos;
    private static bool answerPrint2Dcode;
    /// <summary>
    /// Static, so one PrintCE object is shared by all instances and threads.
    /// </summary>
    private static PrintCE _printerCE;
    private static PrintInfo _printerInfo;
    private static double PW;
    private static string LG, LG_code, userPosition, userName;
}
