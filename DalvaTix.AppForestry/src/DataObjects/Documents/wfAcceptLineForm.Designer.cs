using Resco.UIElements;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfAcceptLineForm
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

        private void InitializeComponent()
        {
            this.l_Count = new Resco.UIElements.UILabel();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.tb_Breed = new Resco.UIElements.UITextBox();
            this.tb_Production = new Resco.UIElements.UITextBox();
            this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnSave = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.assortmentPanel = new DalvaTix.AppForestry.DataObjects.Documents.wfAssortmentPanel();
            this.stackPanel = new DalvaTix.AppForestry.DataObjects.Documents.wfStackPanel();
            this.treePanel = new DalvaTix.AppForestry.DataObjects.Documents.wfTreePanel();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_Line = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.assortmentPanel.SuspendLayout();
            this.stackPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnSave);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "СОРТИМЕНТИ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.l_Count);
            this.uiPanel.Children.Add(this.uiGridPanel1);
            this.uiPanel.Children.Add(l_Line);
            this.uiPanel.Children.Add(uiLabel3);
            this.uiPanel.Children.Add(this.tb_Scan);
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
            this.l_Count.Name = "l_Count";
            this.l_Count.Text = "Прийнято 0 шт.";
            this.l_Count.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2, 4, 2, 4);
            this.uiGridPanel1.Children.Add(uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.tb_Breed, 1, 0);
            this.uiGridPanel1.Children.Add(this.tb_Production, 1, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(32F, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(68F, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 15, 0, 0, 240, 70);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100F, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100F, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.TabIndex = 1;
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 52, 17);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Порода";
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 73, 17);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "Продукцiя";
            // 
            // tb_Breed
            // 
            this.tb_Breed.BackColor = System.Drawing.Color.Black;
            this.tb_Breed.CaretColor = System.Drawing.Color.White;
            this.tb_Breed.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tb_Breed.ForeColor = System.Drawing.Color.White;
            this.tb_Breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 159, 27);
            this.tb_Breed.Name = "tb_Breed";
            this.tb_Breed.ReadOnly = true;
            this.tb_Breed.TabIndex = 2;
            this.tb_Breed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Breed.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Production
            // 
            this.tb_Production.BackColor = System.Drawing.Color.Black;
            this.tb_Production.CaretColor = System.Drawing.Color.White;
            this.tb_Production.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tb_Production.ForeColor = System.Drawing.Color.White;
            this.tb_Production.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 159, 27);
            this.tb_Production.Name = "tb_Production";
            this.tb_Production.ReadOnly = true;
            this.tb_Production.TabIndex = 3;
            this.tb_Production.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Production.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // assortmentPanel
            // 
            this.assortmentPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 85, 0, 0, 240, 110);
            this.assortmentPanel.Name = "assortmentPanel";
            // 
            // stackPanel
            // 
            this.stackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 100, 0, 0, 240, 80);
            this.stackPanel.Name = "stackPanel";
            // 
            // treePanel
            // 
            this.treePanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 99, 0, 0, 240, 80);
            this.treePanel.Name = "treePanel";
            // 
            // l_Line
            // 
            l_Line.AutoSize = false;
            l_Line.BackColor = System.Drawing.Color.Black;
            l_Line.BorderThickness = 1;
            l_Line.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 194, 0, 0, 240, 2);
            l_Line.Name = "l_Line";
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 12, 202, 0, 0, 51, 20);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 3;
            uiLabel3.Text = "Бирка";
            // 
            // tb_Scan
            // 
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.CaretColor = System.Drawing.Color.White;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.IsNumeric = true;
            this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 78, 197, 0, 0, 157, 30);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.TabIndex = 4;
            this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Black;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Зберегти";
            this.btnSave.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 7;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfAcceptLineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfAcceptLineForm";
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.assortmentPanel.ResumeLayout();
            this.stackPanel.ResumeLayout();
            this.treePanel.ResumeLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.UIElements.UILabel l_Count;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UITextBox tb_Breed;
        private Resco.UIElements.UITextBox tb_Production;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tb_Scan;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnSave;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private wfAssortmentPanel assortmentPanel;
        private wfStackPanel stackPanel;
        private wfTreePanel treePanel;
    }
}
