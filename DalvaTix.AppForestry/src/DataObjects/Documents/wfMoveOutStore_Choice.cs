/*
 * Shows a choice of three destinations plus a back button, all wired to one click handler that
 * stores the chosen wfTypeStore in Result, sets DialogResult and closes the form. Callers read
 * Result only after an OK result, since Cancel leaves it at its default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Resco.UIElements;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfMoveOutStore_Choice : wfBaseForm
    {
        /// <summary>
        /// Stays Other unless a destination button was clicked, so it is meaningful only when
        /// DialogResult is OK.
        /// </summary>
        public wfTypeStore Result = wfTypeStore.Other;
        private wfUIButton btnCancel;
        private UIGridPanel uiGridPanel1;
        private wfUIButton btnStoreLow;
        private wfUIButton btnFactory;
        private wfUIButton btnOwnNeeds;
        private System.ComponentModel.IContainer components = null;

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
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnStoreLow = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnFactory = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOwnNeeds = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВИБIР ПУНКТУ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiGridPanel1.Children.Add(this.btnStoreLow, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnFactory, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnOwnNeeds, 0, 2);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            // 
            // btnStoreLow
            // 
            this.btnStoreLow.BackColor = System.Drawing.Color.Black;
            this.btnStoreLow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnStoreLow.ForeColor = System.Drawing.Color.White;
            this.btnStoreLow.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreLow");
            this.btnStoreLow.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnStoreLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnStoreLow.Name = "btnStoreLow";
            this.btnStoreLow.Padding = new Resco.UIElements.Thickness(20, 0, 0, 0);
            this.btnStoreLow.RoundedCornerRadius = 10;
            this.btnStoreLow.TabIndex = 3;
            this.btnStoreLow.Text = "франко -\r\nНИЖНIЙ";
            this.btnStoreLow.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnStoreLow.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnStoreLow.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnFactory
            // 
            this.btnFactory.BackColor = System.Drawing.Color.Black;
            this.btnFactory.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactory.ForeColor = System.Drawing.Color.White;
            this.btnFactory.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.Factory");
            this.btnFactory.ImageAlignment = Resco.Drawing.Alignment.Center;
            this.btnFactory.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnFactory.Name = "btnFactory";
            this.btnFactory.Padding = new Resco.UIElements.Thickness(0, 0, 7, 0);
            this.btnFactory.RoundedCornerRadius = 10;
            this.btnFactory.TabIndex = 4;
            this.btnFactory.Text = "ЦЕХ       \r\nПЕРЕРОБКИ";
            this.btnFactory.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnFactory.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnFactory.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOwnNeeds
            // 
            this.btnOwnNeeds.BackColor = System.Drawing.Color.Black;
            this.btnOwnNeeds.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOwnNeeds.ForeColor = System.Drawing.Color.White;
            this.btnOwnNeeds.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.OwnNeeds");
            this.btnOwnNeeds.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnOwnNeeds.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnOwnNeeds.Name = "btnOwnNeeds";
            this.btnOwnNeeds.Padding = new Resco.UIElements.Thickness(20, 0, 0, 0);
            this.btnOwnNeeds.RoundedCornerRadius = 10;
            this.btnOwnNeeds.TabIndex = 5;
            this.btnOwnNeeds.Text = "ВЛАСНI\r\nПОТРЕБИ";
            this.btnOwnNeeds.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnOwnNeeds.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnOwnNeeds.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfMoveOutStore_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfMoveOutStore_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        public wfMoveOutStore_Choice(bool isBatch)
        {
            InitializeComponent();
            // In batch mode the own-needs destination is hidden, leaving two choices and cancel.
            if (isBatch) btnOwnNeeds.Visible = false;
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // All four buttons share this handler, so sender is always one of them and the cast
            // holds.
            wfUIButton btn = (wfUIButton) sender;
            if (btn == btnCancel) DialogResult = DialogResult.Cancel;
            else
            {
                if (btn == btnStoreLow) Result = wfTypeStore.Low;
                if (btn == btnFactory) Result = wfTypeStore.Factory;
                if (btn == btnOwnNeeds) Result = wfTypeStore.OwnNeeds;
                DialogResult = DialogResult.OK;
            }
            // Runs on both branches, so every click ends the dialog.
            Close();
        }
    }
}
