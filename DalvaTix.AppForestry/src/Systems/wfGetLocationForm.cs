/*
 * Turns GPS power on when the form loads, starts a GPS device and shows the latest fix in a grid
 * whose labels bind by name to the string properties. Each position event stores the fix in Result
 * and runs UpdateData on the UI thread through Invoke. The exit button stops the device and turns
 * off GPS and phone power before closing.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Location;
using Resco.Location.GPS;

namespace DalvaTix.AppForestry.Systems
{
    public partial class wfGetLocationForm : wfBaseForm
    {
        public wfGetLocationForm()
        {
            InitializeComponent();
        }

        private System.EventHandler updateDataHandler;
        GpsDevice device = null;
        public GeoPosition Result = null;
        

        /// <summary>
        /// Result is formatted with a '|' separator and then split: part 0 gives latitude and part
        /// 1 gives longitude.
        /// </summary>
        public string strLatitude { get { return Result.ToString(eGPSFormat.DDD, "|").Split('|')[0]; } }
        public string strLongitude { get { return Result.ToString(eGPSFormat.DDD, "|").Split('|')[1]; } }
        public string strDate { get { DateTime _dt = Result.TimeStamp; _dt = _dt.ToLocalTime(); return _dt.ToString("dd.MM.yyyy"); } }
        public string strTime { get { DateTime _dt = Result.TimeStamp; _dt = _dt.ToLocalTime(); return _dt.ToString("HH:mm:ss"); } }

        public void UpdateData(object sender, EventArgs args)
        {
            if (Result.IsValid)
            {
                l_Status.Text = "OK";
                // Setting DataContext to null first and then back to the same form makes the bound
                // labels read the properties again.
                uiGridPanel1.DataContext = null;
                uiGridPanel1.DataContext = this;

            }
            else
                l_Status.Text = "Пошук\nсупутникiв";
        }

        private void wfGetLocationForm_Load(object sender, EventArgs e)
        {
            wfDeviceManager.SetGPSPower(true);
            updateDataHandler = new EventHandler(UpdateData);

            device = GpsDevice.Create();
            device.PositionChanged += new EventHandler<PositionChangedEventArgs>(device_PositionChanged);
            device.Start();
        }

        void device_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            Result = e.Position;
            this.Invoke(updateDataHandler);
        }

        private void btnExit_Click(object sender, UIMouseEventArgs e)
        {
            device.Stop();
            wfDeviceManager.SetGPSPower(false);
            wfDeviceManager.SetPhonePower(false);
            Close();
        }
    }
}
