namespace DalvaTix.AppForestry.Objects.Enumerations
{
    partial class wfProductionTypeChoice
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
            this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.btnAssortment = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnStack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnWhip = new DalvaTix.AppForestry.wfResco.wfUIButton();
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
            this.uiCaption.Text = "ВИБIР ОБЛIКУ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom , 0, 0, 0, 0, 60, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(uiButton_Click);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.CellPadding = new Resco.UIElements.Thickness(3, 3, 3, 3);
            this.uiGridPanel.Children.Add(this.btnAssortment, 0, 0);
            this.uiGridPanel.Children.Add(this.btnStack, 0, 1);
            this.uiGridPanel.Children.Add(this.btnWhip, 0, 2);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 5, 5, 5, 5, 230, 218);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnAssortment
            // 
            this.btnAssortment.BackColor = System.Drawing.Color.Black;
            this.btnAssortment.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnAssortment.ForeColor = System.Drawing.Color.White;
            this.btnAssortment.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.Assortment");
            this.btnAssortment.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnAssortment.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 224, 48);
            this.btnAssortment.Name = "btnAssortment";
            this.btnAssortment.Padding = new Resco.UIElements.Thickness(0, 0, 10, 0);
            this.btnAssortment.RoundedCornerRadius = 15;
            this.btnAssortment.TabIndex = 3;
            this.btnAssortment.Text = "СОРТИМЕНТИ";
            this.btnAssortment.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnAssortment.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnAssortment.Click += new Resco.UIElements.UIMouseEventHandler(uiButton_Click);
            // 
            // btnStack
            // 
            this.btnStack.BackColor = System.Drawing.Color.Black;
            this.btnStack.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnStack.ForeColor = System.Drawing.Color.White;
            this.btnStack.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.Stack");
            this.btnStack.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnStack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 224, 48);
            this.btnStack.Name = "btnStack";
            this.btnStack.Padding = new Resco.UIElements.Thickness(10, 0, 0, 0);
            this.btnStack.RoundedCornerRadius = 15;
            this.btnStack.TabIndex = 4;
            this.btnStack.Text = "ШТАБЕЛЬ";
            this.btnStack.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnStack.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnStack.Click += new Resco.UIElements.UIMouseEventHandler(uiButton_Click);
            // 
            // btnWhip
            // 
            this.btnWhip.BackColor = System.Drawing.Color.Black;
            this.btnWhip.DisabledBackground.BackColor = System.Drawing.Color.DarkRed;
            this.btnWhip.DisabledText.ForeColor = System.Drawing.Color.White;
            this.btnWhip.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnWhip.ForeColor = System.Drawing.Color.White;
            this.btnWhip.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.Whip");
            this.btnWhip.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnWhip.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 224, 48);
            this.btnWhip.Name = "btnWhip";
            this.btnWhip.Padding = new Resco.UIElements.Thickness(0, 0, 30, 0);
            this.btnWhip.RoundedCornerRadius = 15;
            this.btnWhip.TabIndex = 5;
            this.btnWhip.Text = "ХЛИСТИ";
            this.btnWhip.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnWhip.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnWhip.Click += new Resco.UIElements.UIMouseEventHandler(uiButton_Click);
            // 
            // wfProductionTypeChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfProductionTypeChoice";
            uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private wfResco.wfUIButton btnBack;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private wfResco.wfUIButton btnAssortment;
        private wfResco.wfUIButton btnStack;
        private wfResco.wfUIButton btnWhip;
    }
}
