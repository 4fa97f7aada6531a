using System.ComponentModel;
using System.Drawing;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    partial class wfContractTypeChoice
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiButton1 = new Resco.UIElements.UIButton();
            this.uiButton2 = new Resco.UIElements.UIButton();
            this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.pnlBottom.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiButton1);
            this.uiPanel.Children.Add(this.uiButton2);
            // 
            // uiButton1
            // 
            this.uiButton1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.uiButton1.BorderColor = System.Drawing.Color.White;
            this.uiButton1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButton1.ForeColor = System.Drawing.Color.White;
            this.uiButton1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 30);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Padding = new Resco.UIElements.Thickness(3, 3, 3, 3);
            this.uiButton1.RoundedCornerRadius = 10;
            this.uiButton1.Text = "ФІЗИЧНІ ОСОБИ";
            this.uiButton1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiPanel_Click);
            // 
            // uiButton2
            // 
            this.uiButton2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.uiButton2.BorderColor = System.Drawing.Color.White;
            this.uiButton2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButton2.ForeColor = System.Drawing.Color.White;
            this.uiButton2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 32, 0, 0, 240, 30);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Padding = new Resco.UIElements.Thickness(3, 3, 3, 3);
            this.uiButton2.RoundedCornerRadius = 10;
            this.uiButton2.TabIndex = 1;
            this.uiButton2.Text = "ЮРИДИЧНІ ОСОБИ";
            this.uiButton2.Click += new Resco.UIElements.UIMouseEventHandler(this.uiPanel_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 250, 0, 0, 60, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btnBack_Click);
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(200, 200);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Children.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 254);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 40);
            this.pnlBottom.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btnBack_Click);
            // 
            // wfContractTypeChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pnlBottom);
            this.Name = "wfContractTypeChoice";
            this.Controls.SetChildIndex(this.uiMainPanelControl, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.pnlBottom.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
        private Resco.UIElements.UIButton uiButton1;
        private Resco.UIElements.UIButton uiButton2;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
    }
}
