/*
 * Gathers one payload split across several 2D barcodes. Each scan event is parsed and its Base64
 * piece is stored by index. Once every slot is filled, the pieces are joined in index order into
 * Result and the form closes, with uiBack_Click removing the handler the constructor added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using System.Linq;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Systems.Scanner
{
    public class ScanData : wfBaseForm
    {
        public byte[] Result = new byte[0];
        private int maxIndex = 0;
        private int curIndex = 0;
        private byte[][] bytes;
        private wfUIButton uiBack;
        private UILabel uiLabel;
        private IContainer components = null;
        public ScanData()
        {
            InitializeComponent();

            wfScannerManager.OnGot2DBarcodeEvent += new Action(OnGot2DBarcodeEvent);
        }

        private void OnGot2DBarcodeEvent()
        {
            string str = wfScannerManager.LastData;

            // A code reads "A", a two-digit piece index, a two-digit piece count, then Base64;
            // "A0203..." gives index 2 of 3.
            if (str.Substring(0, 1) == "A")
            {
                // The count is read only from the first accepted code, so the array size stays
                // fixed after that.
                if (maxIndex == 0)
                {
                    maxIndex = Convert.ToInt32(str.Substring(3, 2));
                    bytes = new byte[maxIndex][];
                }

                curIndex = Convert.ToInt32(str.Substring(1, 2));
                if (bytes[curIndex] == null)
                {
                    bytes[curIndex] = Convert.FromBase64String(str.Substring(5));
                }
                else
                    MessageBoxEx.Show("Цей ШК вже було відскановано !!!");

                uiLabelRefresh();
            }
            else
                MessageBoxEx.Show("Відcкановано невірний ШК !!!");

            // This is reached after a rejected code too; bytes stays null until a first valid one
            // arrives.
            if (bytes != null && bytes.Count(b => b == null) == 0)
            {
                MessageBoxEx.Show("Всі ШК відскановано !!!");

                Result = new byte[0];
                for (int i = 0; i < maxIndex; i++)
                {
                    Result = Result.Concat(bytes[i]).ToArray();
                }
                // Passing nulls reuses the back path to unsubscribe and close.
                uiBack_Click(null, null);
            }
        }

        private void uiLabelRefresh()
        {
            uiLabel.Text = string.Format("Відкскановано : \n {0} з {1}", bytes.Count(b => b != null), maxIndex);
            // Lets the label repaint while still inside the scan event.
            System.Windows.Forms.Application.DoEvents();
        }
        private void uiBack_Click(object sender, UIMouseEventArgs e)
        {
            // A new delegate for the same instance method compares equal, so this removes the one
            // added in the constructor.
            wfScannerManager.OnGot2DBarcodeEvent -= new Action(OnGot2DBarcodeEvent);
            Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            uiBack = new wfUIButton();
            uiLabel = new UILabel();
            uiMainPanelControl.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            uiMainPanelControl.Children.Add(uiBack);
            uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            uiCaption.Text = "Сканування 2D коду ...";
            // 
            // uiPanel
            // 
            uiPanel.Children.Add(uiLabel);
            // 
            // uiBack
            // 
            uiBack.BackColor = Color.Black;
            uiBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            uiBack.ImageTransparentColor = System.Drawing.Color.Black;
            uiBack.Layout = new ElementLayout(HAlignment.Left, VAlignment.Stretch, 0, 0, 0, 0, 40, 40);
            uiBack.Name = "uiBack";
            uiBack.TabIndex = 2;
            uiBack.Click += new UIMouseEventHandler(uiBack_Click);
            // 
            // uiLabel
            // 
            this.uiLabel.AutoSize = false;
            this.uiLabel.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.uiLabel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Middle, 10, 10, 10, 10, 220, 208);
            this.uiLabel.Name = "uiLabel";
            // 
            // ScanData
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(240, 294);
            Name = "ScanData";
            Text = "ScanData";
            uiMainPanelControl.ResumeElementLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
