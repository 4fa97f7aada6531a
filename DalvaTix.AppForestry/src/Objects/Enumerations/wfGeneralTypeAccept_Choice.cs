/*
 * Two-button dialog that closes with OK and sets Result to per-log or batch acceptance, or closes
 * with Cancel from the back button.
 */
using System.Drawing;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    /// <summary>
    /// Modal dialog for picking per-log or batch acceptance; callers read DialogResult first and
    /// Result only when it is OK.
    /// </summary>
    public class wfGeneralTypeAccept_Choice : wfBaseForm
    {
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private wfResco.wfUIButton btnUsual;
        private wfResco.wfUIButton btnBatch;
        private wfResco.wfUIButton btnBack;

        /// <summary>
        /// Defaults to Usual and is left unchanged when the dialog is cancelled.
        /// </summary>
        public wfGeneralAcceptType Result = wfGeneralAcceptType.Usual;

        private System.ComponentModel.IContainer components = null;

        public wfGeneralTypeAccept_Choice()
        {
            InitializeComponent();
        }

        private void uiButton_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfResco.wfUIButton btn = (wfResco.wfUIButton)sender;
            if (btn == btnBack) DialogResult = System.Windows.Forms.DialogResult.Cancel;
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                // Any non-back button other than btnBatch maps to Usual.
                Result = btn == btnBatch ? wfGeneralAcceptType.Batch : wfGeneralAcceptType.Usual;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnUsual = new wfResco.wfUIButton();
            this.btnBatch = new wfResco.wfUIButton();
            this.btnBack = new wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВИД ПРИЙМАННЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiGridPanel1.Children.Add(this.btnUsual, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnBatch, 0, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnUsual
            // 
            this.btnUsual.BackColor = System.Drawing.Color.Black;
            this.btnUsual.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnUsual.ForeColor = System.Drawing.Color.White;
            this.btnUsual.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnUsual.Name = "btnUsual";
            this.btnUsual.RoundedCornerRadius = 10;
            this.btnUsual.TabIndex = 1;
            this.btnUsual.Text = "ПОШТУЧНО";
            this.btnUsual.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnBatch
            // 
            this.btnBatch.BackColor = System.Drawing.Color.Black;
            this.btnBatch.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnBatch.ForeColor = System.Drawing.Color.White;
            this.btnBatch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.RoundedCornerRadius = 10;
            this.btnBatch.TabIndex = 2;
            this.btnBatch.Text = "ПАРТІЯ";
            this.btnBatch.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 252, 0, 0, 60, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // wfGeneralTypeAccept_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfGeneralTypeAccept_Choice";
            this.Text = "Лicозаготiвля";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
