/*
 * Sets the device clock: the date and time typed here, or the server's time.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.Systems
{
    /// <summary>
    /// Dialog that closes with OK after the clock was set from the text box or the server, and with
    /// Cancel from the back button.
    /// </summary>
    public class wfTimeSyncForm : wfBaseForm
    {
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UITextBox tbDateTime;
        private wfResco.wfUIButton btnSet;
        private wfResco.wfUIButton btnServer;
        private wfResco.wfUIButton btnBack;

        public wfTimeSyncForm()
        {
            InitializeComponent();
            // Prefilled in the exact pattern that btn_Click parses, so pressing set without
            // editing sets the current minute again, with the seconds dropped.
            tbDateTime.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Shared by all three buttons: back passes both branches and closes with Cancel, while a
        /// parse or server failure shows a message and keeps the form open.
        /// </summary>
        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            if (sender == btnSet)
            {
                DateTime time;
                // Day, month, hour and minute each need two digits, so a one-digit day fails.
                if (!DateTime.TryParseExact(tbDateTime.Text.Trim(), "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    MessageBoxEx.Show("Невiрний формат дати та часу !!!");
                    return;
                }
                wfSystem.SetSysTime(time);
            }
            else if (sender == btnServer && !wfExchange.SetSysTimeFromServer())
            {
                MessageBoxEx.Show("Час встановити не вдалося ...");
                return;
            }
            DialogResult = sender == btnBack ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.tbDateTime = new Resco.UIElements.UITextBox();
            this.btnSet = new wfResco.wfUIButton();
            this.btnServer = new wfResco.wfUIButton();
            this.btnBack = new wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiCaption.Text = "ДАТА ТА ЧАС";
            this.uiPanel.Children.Add(this.uiLabel1);
            this.uiPanel.Children.Add(this.tbDateTime);
            this.uiPanel.Children.Add(this.btnSet);
            this.uiPanel.Children.Add(this.btnServer);
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 5, 5, 0, 230, 20);
            this.uiLabel1.Text = "Дата та час (дд.мм.рррр гг:хх):";
            this.tbDateTime.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tbDateTime.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 30, 5, 0, 230, 32);
            this.tbDateTime.Name = "tbDateTime";
            this.btnSet.BackColor = System.Drawing.Color.Black;
            this.btnSet.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSet.ForeColor = System.Drawing.Color.White;
            this.btnSet.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 80, 5, 0, 230, 40);
            this.btnSet.Name = "btnSet";
            this.btnSet.RoundedCornerRadius = 10;
            this.btnSet.Text = "ВСТАНОВИТИ";
            this.btnSet.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.btnServer.BackColor = System.Drawing.Color.Black;
            this.btnServer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnServer.ForeColor = System.Drawing.Color.White;
            this.btnServer.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 130, 5, 0, 230, 40);
            this.btnServer.Name = "btnServer";
            this.btnServer.RoundedCornerRadius = 10;
            this.btnServer.Text = "ЧАС СЕРВЕРА";
            this.btnServer.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfTimeSyncForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
