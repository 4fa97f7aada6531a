using System.Runtime.InteropServices;
using System.Text;

namespace MineZa.Barcode {
    /// <summary>
    /// Facts about the handheld, read from the operating system.
    /// </summary>
    public static class Device {
        private const uint SPI_GETOEMINFO = 258;

        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        /// <summary>
        /// The OEM info string, e.g. "POINTMOBILE PM60"; empty when the system gives none.
        /// </summary>
        public static string GetManufacturerInfo() {
            var oemInfo = new StringBuilder(256);
            return SystemParametersInfo(SPI_GETOEMINFO, (uint)oemInfo.Capacity, oemInfo, 0) ? oemInfo.ToString() : "";
        }
    }
}
