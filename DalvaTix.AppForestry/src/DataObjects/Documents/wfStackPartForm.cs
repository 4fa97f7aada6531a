/*
 * A modal choice dialog with two large buttons stacked in a two-row proportional grid and a back
 * button at the bottom left. All three share btn_Click, which closes the form with Cancel for the
 * back button or with OK otherwise, and records in partFalg whether btnPart was the one pressed.
 */
using System.Windows.Forms;
using Resco.Drawing;
using Resco.UIElements;
using System.Drawing;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.wfResco;
using pb = DalvaTix.AppForestry.Properties.Resources;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfStackPartForm : wfBaseForm
    {
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private wfResco.wfUIButton btnStack;
        private wfResco.wfUIButton btnPart;
        private wfResco.wfUIButton btnCancel;
        public bool partFalg = false;
        #region Init

        public wfStackPartForm()
        {
            this.InitializeComponent();
        }


        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            wfUIButton btn = (wfUIButton)sender;
            if (btn == btnCancel)
                this.DialogResult = DialogResult.Cancel;
            else
            {
                // True only for btnPart and false for btnStack; a Cancel leaves the field as it
                // was, so it is meaningful only after an OK result.
                partFalg = btn == btnPart;
                DialogResult = DialogResult.OK;
            }
            this.Close();
        }
        #endregion Init


        private System.ComponentModel.IContainer components = null;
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

        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnStack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnPart = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "ШТАБЕЛЕМ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10, 3, 10, 3);
            this.uiGridPanel1.Children.Add(this.btnStack, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnPart, 0, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            // 
            // btnStack
            // 
            this.btnStack.BackColor = System.Drawing.Color.Black;
            this.btnStack.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnStack.ForeColor = System.Drawing.Color.White;
            this.btnStack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.Stack2");
            this.btnStack.ImageAlignment = Resco.Drawing.Alignment.BottomRight;
            this.btnStack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 108);
            this.btnStack.Name = "btnStack";
            this.btnStack.RoundedCornerRadius = 10;
            this.btnStack.TabIndex = 3;
            this.btnStack.Text = "ЦIЛИМ";
            this.btnStack.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnStack.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnStack.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnPart
            // 
            this.btnPart.BackColor = System.Drawing.Color.Black;
            this.btnPart.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnPart.ForeColor = System.Drawing.Color.White;
            this.btnPart.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.StackPart");
            this.btnPart.ImageAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnPart.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 108);
            this.btnPart.Name = "btnPart";
            this.btnPart.RoundedCornerRadius = 10;
            this.btnPart.TabIndex = 4;
            this.btnPart.Text = "ЧАСТИНАМИ";
            this.btnPart.TextAlignment = Resco.Drawing.Alignment.BottomRight;
            this.btnPart.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnPart.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfStackPartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfStackPartForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
    }
}
