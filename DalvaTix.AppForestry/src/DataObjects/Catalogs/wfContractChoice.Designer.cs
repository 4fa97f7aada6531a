using System;
using Resco.Controls.KeyboardPro;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    partial class wfContractChoice
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether or not the disposal is being done programmatically</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Dispose of components
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor.
        /// The Forms designer might not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLanguage = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnKeyBoard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.smartGrid = new Resco.Controls.SmartGrid.SmartGrid();
            this.column2 = new Resco.Controls.SmartGrid.Column();
            this.column3 = new Resco.Controls.SmartGrid.Column();
            this.column1 = new Resco.Controls.SmartGrid.Column();
            this.column4 = new Resco.Controls.SmartGrid.Column();
            this.pnlTop = new Resco.UIElements.Controls.UIElementPanelControl();
            this.l_Caption = new Resco.UIElements.UILabel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.keyboardPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.pnlBottom.SuspendElementLayout();
            this.pnlTop.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Children.Add(this.btnCancel);
            this.pnlBottom.Children.Add(this.btnOK);
            this.pnlBottom.Children.Add(this.btnLanguage);
            this.pnlBottom.Children.Add(this.btnKeyBoard);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 254);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = ((System.Drawing.Image)(wfImageManager.GetImage("Iconic.White.arrow_left_32x32")));
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = ((System.Drawing.Image)(wfImageManager.GetImage("Iconic.White.arrow_right_32x32")));
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.BackColor = System.Drawing.Color.Blue;
            this.btnLanguage.BorderColor = System.Drawing.Color.Gray;
            this.btnLanguage.BorderThickness = 2;
            this.btnLanguage.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.ForeColor = System.Drawing.Color.White;
            this.btnLanguage.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 21, 74, 0, 40, 40);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.RoundedCornerRadius = 10;
            this.btnLanguage.TabIndex = 2;
            this.btnLanguage.Text = "Ua";
            this.btnLanguage.Visible = false;
            this.btnLanguage.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyBoard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyBoard.BorderThickness = 2;
            this.btnKeyBoard.Image = ((System.Drawing.Image)(wfImageManager.GetImage("Iconic.keyboard")));
            this.btnKeyBoard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 76, 19, 0, 0, 40, 40);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.RoundedCornerRadius = 10;
            this.btnKeyBoard.TabIndex = 3;
            this.btnKeyBoard.Visible = false;
            this.btnKeyBoard.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // smartGrid
            // 
            this.smartGrid.AutoSizeRowsMode = Resco.Controls.SmartGrid.AutoSizeRowsMode.AllCells;
            this.smartGrid.ColumnHeaderHeight = 32;
            this.smartGrid.Columns.Add(this.column2);
            this.smartGrid.Columns.Add(this.column3);
            this.smartGrid.Columns.Add(this.column1);
            this.smartGrid.Columns.Add(this.column4);
            this.smartGrid.FullRowSelect = true;
            this.smartGrid.GridLineColor = System.Drawing.Color.Black;
            this.smartGrid.HeaderBackColor = System.Drawing.Color.White;
            this.smartGrid.Location = new System.Drawing.Point(0, 38);
            this.smartGrid.Name = "smartGrid";
            this.smartGrid.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid.Size = new System.Drawing.Size(240, 216);
            this.smartGrid.TabIndex = 1;
            this.smartGrid.Text = "smartGrid1";
            this.smartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid_HeaderClick);
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells;
            this.column2.DataMember = "name";
            this.column2.HeaderText = "№, номер\nдоговору";
            this.column2.Name = "column2";
            this.column2.Width = 67;
            // 
            // column3
            // 
            this.column3.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells;
            this.column3.DataMember = "ContractTotalVolume";
            this.column3.HeaderText = "Об\'єм по \nдоговору\n(м³)";
            this.column3.Name = "column3";
            this.column3.Width = 91;
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column1.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells;
            this.column1.DataMember = "VolumeSold";
            this.column1.HeaderText = "Об\'єм \nреалізований\n(м³)";
            this.column1.Name = "column1";
            this.column1.Width = 116;
            // 
            // column4
            // 
            this.column4.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells;
            this.column4.DataMember = "VolumeAvailable";
            this.column4.HeaderText = "Об\'єм \nдоступний\n(м³)";
            this.column4.Name = "column4";
            this.column4.Width = 99;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.Children.Add(this.l_Caption);
            this.pnlTop.Children.Add(this.uiLabel1);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(240, 38);
            this.pnlTop.TabIndex = 2;
            // 
            // l_Caption
            // 
            this.l_Caption.AutoSize = false;
            this.l_Caption.BackColor = System.Drawing.Color.Black;
            this.l_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Caption.ForeColor = System.Drawing.Color.White;
            this.l_Caption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 17);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 1;
            this.uiLabel1.Text = "ТОВ";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // keyboardPro
            // 
            this.keyboardPro.GestureMode = Resco.Controls.KeyboardPro.GestureModeType.None;
            this.keyboardPro.Language = "Ukrainian";
            this.keyboardPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.Bottom;
            this.keyboardPro.VisibilityChanged += new System.EventHandler(this.keyboardPro_VisibilityChanged);
            // 
            // wfContractChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.smartGrid);
            this.Name = "wfContractChoice";
            this.pnlBottom.ResumeElementLayout(false);
            this.pnlTop.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
        private wfResco.wfUIButton btnCancel;
        private wfResco.wfUIButton btnOK;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Column column3;
        private Resco.UIElements.Controls.UIElementPanelControl pnlTop;
        private Resco.UIElements.UILabel l_Caption;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro;
        private wfResco.wfUIButton btnLanguage;
        private wfResco.wfUIButton btnKeyBoard;
        private Resco.Controls.SmartGrid.Column column1;
        private Resco.Controls.SmartGrid.Column column4;
    }
}
