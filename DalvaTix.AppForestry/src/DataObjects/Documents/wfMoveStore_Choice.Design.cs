/*
 * Lays out the dialog: Cancel sits at the bottom left of the main panel, outside the grid, and the
 * four choice buttons fill a two-by-two grid of equal proportional cells, Trill and Medium on the
 * first row, Factory and Unbark on the second. Every button is hooked to btn_Click.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfMoveStore_Choice
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components starts null and is disposed only if something assigned it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnFactory = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnUnbark = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnTrill = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnMedium = new DalvaTix.AppForestry.wfResco.wfUIButton();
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
            this.uiCaption.Text = "ПУНКТ ПЕРЕМIЩЕННЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom,
                0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(4, 2, 4, 2);
            this.uiGridPanel1.Children.Add(this.btnFactory, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnUnbark, 1, 1);
            this.uiGridPanel1.Children.Add(this.btnTrill, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnMedium, 1, 0);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0,
                240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            // 
            // btnFactory
            // 
            this.btnFactory.BackColor = System.Drawing.Color.Black;
            this.btnFactory.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnFactory.ForeColor = System.Drawing.Color.White;
            this.btnFactory.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.Factory");
            this.btnFactory.ImageAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnFactory.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0,
                112, 110);
            this.btnFactory.Name = "btnFactory";
            this.btnFactory.Padding = new Resco.UIElements.Thickness(0, -14, 0, -2);
            this.btnFactory.RoundedCornerRadius = 10;
            this.btnFactory.TabIndex = 4;
            this.btnFactory.Text = "ЦЕХ ПЕРЕРОБКИ";
            this.btnFactory.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.btnFactory.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnFactory.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnUnbark
            // 
            this.btnUnbark.BackColor = System.Drawing.Color.Black;
            this.btnUnbark.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnUnbark.ForeColor = System.Drawing.Color.White;
            this.btnUnbark.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.Unbark");
            this.btnUnbark.ImageAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnUnbark.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0,
                112, 110);
            this.btnUnbark.Name = "btnUnbark";
            this.btnUnbark.Padding = new Resco.UIElements.Thickness(0, 0, 0, 7);
            this.btnUnbark.RoundedCornerRadius = 10;
            this.btnUnbark.TabIndex = 5;
            this.btnUnbark.Text = "ОКОРОВКА";
            this.btnUnbark.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.btnUnbark.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnUnbark.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnTrill
            // 
            this.btnTrill.BackColor = System.Drawing.Color.Black;
            this.btnTrill.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnTrill.ForeColor = System.Drawing.Color.White;
            this.btnTrill.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreTrill");
            this.btnTrill.ImageAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnTrill.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0,
                112, 110);
            this.btnTrill.Name = "btnTrill";
            this.btnTrill.Padding = new Resco.UIElements.Thickness(0, -10, 0, 0);
            this.btnTrill.RoundedCornerRadius = 10;
            this.btnTrill.TabIndex = 6;
            this.btnTrill.Text = "франко - ТРЕЛЬ";
            this.btnTrill.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.btnTrill.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnTrill.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnMedium
            // 
            this.btnMedium.BackColor = System.Drawing.Color.Black;
            this.btnMedium.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnMedium.ForeColor = System.Drawing.Color.White;
            this.btnMedium.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreMedium");
            this.btnMedium.ImageAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnMedium.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0,
                112, 110);
            this.btnMedium.Name = "btnMedium";
            this.btnMedium.Padding = new Resco.UIElements.Thickness(0, -6, 0, 0);
            this.btnMedium.RoundedCornerRadius = 10;
            this.btnMedium.TabIndex = 7;
            this.btnMedium.Text = "франко - ПРОМIЖНИЙ";
            this.btnMedium.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.btnMedium.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnMedium.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfMoveStore_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfMoveStore_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private wfResco.wfUIButton btnCancel;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private wfResco.wfUIButton btnFactory;
        private wfResco.wfUIButton btnUnbark;
        private wfResco.wfUIButton btnTrill;
        private wfResco.wfUIButton btnMedium;
    }
}
