// The device chain: loopback scans through 002 -> 001 -> wfScannerManager into the program's forms, and the device serial.
using System;
using System.Windows.Forms;
using DalvaTix.AppForestry.Inspector;
using DalvaTix.AppForestry.Systems;
using Resco.UIElements;
using Xunit;

namespace AppForestry.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void AScannedLabelReachesTheScanningForm()
        {
            int?[] result = null;
            Ui.Run(() =>
            {
                Ui.When<chkScanerForm>(f =>
                {
                    // Two reads; a GS1-128 one comes with its "]C1" symbology prefix, which the scanner manager drops.
                    Scan.Send("1000123\n]C11000124");
                    var t = new Timer { Interval = 50 };
                    t.Tick += (s, e) =>
                    {
                        if (Ui.Field<UILabel>(f, "l_Total").Text != "2") return;
                        t.Stop();
                        Ui.Click(f, "btnOK");
                    };
                    t.Start();
                });
                using (var f = new chkScanerForm()) { f.ShowDialog(); result = f.Result; }
            }, 20);
            Assert.Equal(new int?[] { 1000123, 1000124 }, result);
        }

        [Fact]
        public void SerialComesFromTheDeviceInThePm6Form()
        {
            string serial = null;
            Ui.Run(() => serial = wfDeviceManager.GetSerial());
            Assert.Equal("PM6-12345 6789", serial);
        }
    }
}
