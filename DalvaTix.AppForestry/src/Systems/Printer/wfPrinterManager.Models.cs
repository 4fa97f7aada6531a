using System.Collections.Generic;
using PrintCENet;

namespace DalvaTix.AppForestry.Systems.Printer
{
    abstract partial class wfPrinterManager
    {
        /// <summary>
        /// The models offered in the printer settings, in this order (printerModel is the index).
        /// Models 0 and 1 print with the built-in PrintCE setup; for the others printerInfo takes
        /// the driver cached for the printer address, which the settings fetch from the server
        /// (get_printer_driver, by this index) when it is missing.
        /// </summary>
        static wfPrinterManager()
        {
            PrintInfos = new Dictionary<string, PrintInfo>
            {
                { "PrintCE", new PrintInfo() },
                { "PrintCE (Bluetooth)", new PrintInfo() },
                { "Zebra MZ 320", new PrintInfo() },
                { "Datecs DPP-350", new PrintInfo() },
                { "Sewoo LK-P30", new PrintInfo() },
            };
        }
    }
}
