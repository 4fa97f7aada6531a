using Resco.UIElements;
using Resco.Controls.SmartGrid;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfAcceptBatchLineForm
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
            this.wfUITextBox1 = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiTextBox1 = new Resco.UIElements.UITextBox();
            this.uiTextBox2 = new Resco.UIElements.UITextBox();
            this.uiTextBox3 = new Resco.UIElements.UITextBox();
            this.btnRemoveLine = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnAddLine = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.tb_CurrentDiameter = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.btnAdd = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnForward = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.l_TotalCount = new Resco.UIElements.UILabel();
            this.l_TotalVolume = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
            Resco.UIElements.UILabel l_Line = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Children.Add(this.btnForward);
            this.uiMainPanelControl.Children.Add(this.btnRemoveLine);
            this.uiMainPanelControl.Children.Add(this.btnAddLine);
            this.uiMainPanelControl.Children.Add(l_Line);
            this.uiMainPanelControl.Children.Add(this.l_TotalCount);
            this.uiMainPanelControl.Children.Add(this.l_TotalVolume);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ПАРТІЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(uiLabel2);
            this.uiPanel.Children.Add(this.tb_CurrentDiameter);
            this.uiPanel.Children.Add(this.btnAdd);
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 43, 0, 215, 240, 36);
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 7, 0, 0, 43, 20);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 4;
            uiLabel2.Text = "D, см";
            // 
            // column1
            // 
            column1.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.None;
            column1.DataMember = "Diameter";
            column1.HeaderText = "D, см";
            column1.Name = "column1";
            column1.Width = 119;
            // 
            // column2
            // 
            column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.None;
            column2.DataMember = "Quantity";
            column2.HeaderText = "Кількість";
            column2.Name = "column2";
            column2.Width = 119;
            // 
            // l_Line
            // 
            l_Line.AutoSize = false;
            l_Line.BackColor = System.Drawing.Color.Black;
            l_Line.BorderThickness = 1;
            l_Line.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 40, 0, 0, 240, 2);
            l_Line.Name = "l_Line";
            l_Line.TabIndex = 4;
            // 
            // wfUITextBox1
            // 
            this.wfUITextBox1.BackColor = System.Drawing.Color.Black;
            this.wfUITextBox1.CaretColor = System.Drawing.Color.White;
            this.wfUITextBox1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.wfUITextBox1.ForeColor = System.Drawing.Color.White;
            this.wfUITextBox1.IsNumeric = true;
            this.wfUITextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 140, 0, 109, -94, 168, 30);
            this.wfUITextBox1.Name = "wfUITextBox1";
            this.wfUITextBox1.TabIndex = 10;
            // 
            // uiTextBox1
            // 
            this.uiTextBox1.BackColor = System.Drawing.Color.Black;
            this.uiTextBox1.CaretColor = System.Drawing.Color.White;
            this.uiTextBox1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiTextBox1.ForeColor = System.Drawing.Color.White;
            this.uiTextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 99, -39, 0, 152, 30);
            this.uiTextBox1.Name = "uiTextBox1";
            this.uiTextBox1.ReadOnly = true;
            this.uiTextBox1.TabIndex = 2;
            // 
            // uiTextBox2
            // 
            this.uiTextBox2.BackColor = System.Drawing.Color.Black;
            this.uiTextBox2.CaretColor = System.Drawing.Color.White;
            this.uiTextBox2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiTextBox2.ForeColor = System.Drawing.Color.White;
            this.uiTextBox2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 99, -39, 0, 152, 30);
            this.uiTextBox2.Name = "uiTextBox2";
            this.uiTextBox2.ReadOnly = true;
            this.uiTextBox2.TabIndex = 2;
            // 
            // uiTextBox3
            // 
            this.uiTextBox3.BackColor = System.Drawing.Color.Black;
            this.uiTextBox3.CaretColor = System.Drawing.Color.White;
            this.uiTextBox3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiTextBox3.ForeColor = System.Drawing.Color.White;
            this.uiTextBox3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 75, 0, -45, -94, 210, 30);
            this.uiTextBox3.Name = "uiTextBox3";
            this.uiTextBox3.ReadOnly = true;
            this.uiTextBox3.TabIndex = 3;
            // 
            // btnRemoveLine
            // 
            this.btnRemoveLine.BackColor = System.Drawing.Color.Black;
            this.btnRemoveLine.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.btnRemoveLine.ForeColor = System.Drawing.Color.White;
            this.btnRemoveLine.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 67, 0, 0, 0, 50, 44);
            this.btnRemoveLine.Name = "btnRemoveLine";
            this.btnRemoveLine.TabIndex = 2;
            this.btnRemoveLine.TabStop = false;
            this.btnRemoveLine.Text = "-";
            this.btnRemoveLine.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // btnAddLine
            // 
            this.btnAddLine.BackColor = System.Drawing.Color.Black;
            this.btnAddLine.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.btnAddLine.ForeColor = System.Drawing.Color.White;
            this.btnAddLine.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 63, 0, 50, 44);
            this.btnAddLine.Name = "btnAddLine";
            this.btnAddLine.TabIndex = 3;
            this.btnAddLine.TabStop = false;
            this.btnAddLine.Text = "+";
            this.btnAddLine.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // tb_CurrentDiameter
            // 
            this.tb_CurrentDiameter.BackColor = System.Drawing.Color.Black;
            this.tb_CurrentDiameter.CaretColor = System.Drawing.Color.White;
            this.tb_CurrentDiameter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_CurrentDiameter.ForeColor = System.Drawing.Color.White;
            this.tb_CurrentDiameter.IsNumeric = true;
            this.tb_CurrentDiameter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 59, 0, 0, 0, 112, 36);
            this.tb_CurrentDiameter.Name = "tb_CurrentDiameter";
            this.tb_CurrentDiameter.TabIndex = 5;
            this.tb_CurrentDiameter.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_CurrentDiameter_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Black;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 177, 0, 0, 0, 58, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "+";
            this.btnAdd.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 267, 0, 0, 50, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.TabStop = false;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // btnForward
            // 
            this.btnForward.BackColor = System.Drawing.Color.Black;
            this.btnForward.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnForward.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 144, 258, 0, 0, 50, 44);
            this.btnForward.Name = "btnForward";
            this.btnForward.TabIndex = 3;
            this.btnForward.TabStop = false;
            this.btnForward.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
            // 
            // smartGrid1
            // 
            this.smartGrid1.AutoSizeColumnsMode = Resco.Controls.SmartGrid.AutoSizeColumnsMode.None;
            this.smartGrid1.Columns.Add(column1);
            this.smartGrid1.Columns.Add(column2);
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.Location = new System.Drawing.Point(0, 82);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.smartGrid1.Size = new System.Drawing.Size(240, 165);
            this.smartGrid1.TabIndex = 3;
            this.smartGrid1.Text = "smartGrid1";
            // 
            // l_TotalCount
            // 
            this.l_TotalCount.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 22, 0, 0, 87, 15);
            this.l_TotalCount.Name = "l_TotalCount";
            this.l_TotalCount.TabIndex = 5;
            this.l_TotalCount.Text = "Прийнято 0 шт.";
            // 
            // l_TotalVolume
            // 
            this.l_TotalVolume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 128, 22, 5, 0, 107, 15);
            this.l_TotalVolume.Name = "l_TotalVolume";
            this.l_TotalVolume.TabIndex = 6;
            this.l_TotalVolume.Text = "Vзаг.=0.0000 куб.м";
            // 
            // wfAcceptBatchLineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.smartGrid1);
            this.Name = "wfAcceptBatchLineForm";

            this.Controls.SetChildIndex(this.uiMainPanelControl, 0);
            this.Controls.SetChildIndex(this.smartGrid1, 0);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnForward;
        private DalvaTix.AppForestry.wfResco.wfUITextBox wfUITextBox1;
        private Resco.UIElements.UITextBox uiTextBox1;
        private Resco.UIElements.UITextBox uiTextBox2;
        private Resco.UIElements.UITextBox uiTextBox3;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnRemoveLine;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnAddLine;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tb_CurrentDiameter;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnAdd;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
        private Resco.UIElements.UILabel l_TotalCount;
        private Resco.UIElements.UILabel l_TotalVolume;
    }
}
