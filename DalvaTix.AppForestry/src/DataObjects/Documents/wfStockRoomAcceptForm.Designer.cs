using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Forms;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfStockRoomAcceptForm
    {
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Resco.UIElements.Controls.UIElementPanelControl();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.l_docnum = new Resco.UIElements.UILabel();
            this.l_date = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            this.tb_Scan = new Resco.UIElements.UITextBox();
            this.btnViolation = new wfUIButton();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new wfUIButton();
            this.btnOK = new wfUIButton();
            this.wfTotals1 = new wfTotals();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column5 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column6 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column7 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column8 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column9 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column10 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column11 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column12 = new Resco.Controls.SmartGrid.Column();
            this.violationStyle1 = new Resco.Controls.SmartGrid.Style();
            this.violationStyle2 = new Resco.Controls.SmartGrid.Style();
            this.panelTop.SuspendElementLayout();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.wfTotals1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Children.Add(uiLabel1);
            this.panelTop.Children.Add(this.uiLabel2);
            this.panelTop.Children.Add(this.l_docnum);
            this.panelTop.Children.Add(this.l_date);
            this.panelTop.Children.Add(uiLabel3);
            this.panelTop.Children.Add(uiLabel4);
            this.panelTop.Children.Add(this.tb_Scan);
            this.panelTop.Children.Add(this.btnViolation);
            this.panelTop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 69);
            this.panelTop.TabIndex = 3;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.BackColor = System.Drawing.Color.Black;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel1.ForeColor = System.Drawing.Color.White;
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "ПЕРЕВIРКА ТА ПРИЙМАННЯ";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 2, 20 - 6, 0, 0, 20, 30);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "СП\r\n№:";
            // 
            // l_docnum
            // 
            this.l_docnum.AutoSize = false;
            this.l_docnum.BackColor = System.Drawing.Color.Black;
            this.l_docnum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.l_docnum.ForeColor = System.Drawing.Color.White;
            this.l_docnum.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 23, 20, 0, 0, 113, 17);
            this.l_docnum.Name = "l_docnum";
            this.l_docnum.TabIndex = 2;
            this.l_docnum.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // l_date
            // 
            this.l_date.AutoSize = false;
            this.l_date.BackColor = System.Drawing.Color.Black;
            this.l_date.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_date.ForeColor = System.Drawing.Color.White;
            this.l_date.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 214, 20, 5, 0, 75, 17);
            this.l_date.Name = "l_date";
            this.l_date.TabIndex = 3;
            this.l_date.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 20, 83, 0, 19, 15);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 4;
            uiLabel3.Text = "вiд";
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 0, 0, 3, 51, 20);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 5;
            uiLabel4.Text = "Бирка";
            // 
            // tb_Scan
            // 
            this.tb_Scan.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.CaretColor = System.Drawing.Color.White;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 59, 0, 0, 0, 140, 25);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.tb_Scan.TabIndex = 6;
            this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
            this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
            // 
            // btnViolation
            // 
            this.btnViolation.BackColor = System.Drawing.Color.Transparent;
            this.btnViolation.BorderThickness = 0;
            this.btnViolation.Image = wfImageManager.GetImage("Iconic.Violation");
            this.btnViolation.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 160, 46, 5, 0, 32, 32);
            this.btnViolation.Name = "btnViolation";
            this.btnViolation.TabIndex = 7;
            this.btnViolation.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.btnOK);
            this.uiElementPanelControl1.Children.Add(this.wfTotals1);
            this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 142 + 40);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 40 + 71);
            this.uiElementPanelControl1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 201, 179, 0, 0, 119, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Зберегти";
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfTotals1
            // 
            this.wfTotals1.content = null;
            this.wfTotals1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 40, 240, 70);
            this.wfTotals1.Name = "wfTotals1";
            this.wfTotals1.TabIndex = 4;
            // 
            // smartGrid1
            // 
            this.smartGrid1.Columns.Add(column1);
            this.smartGrid1.Columns.Add(column2);
            this.smartGrid1.Columns.Add(column3);
            this.smartGrid1.Columns.Add(column4);
            this.smartGrid1.Columns.Add(column5);
            this.smartGrid1.Columns.Add(column6);
            this.smartGrid1.Columns.Add(column7);
            this.smartGrid1.Columns.Add(column8);
            this.smartGrid1.Columns.Add(column9);
            this.smartGrid1.Columns.Add(column10);
            this.smartGrid1.Columns.Add(column11);
            this.smartGrid1.Columns.Add(column12);
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.ForeColor = System.Drawing.Color.Black;
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.smartGrid1.Location = new System.Drawing.Point(0, 72);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.smartGrid1.Size = new System.Drawing.Size(240, 110);
            this.smartGrid1.Styles.Add(this.violationStyle1);
            this.smartGrid1.Styles.Add(this.violationStyle2);
            this.smartGrid1.TabIndex = 2;
            this.smartGrid1.Text = "smartGrid1";
            this.smartGrid1.CustomizeCell += new Resco.Controls.SmartGrid.CustomizeCellHandler(this.smartGrid1_CustomizeCell);
            this.smartGrid1.CellClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_CellClick);
            this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
            // 
            // column1
            // 
            column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column1.CustomizeCells = true;
            column1.DataMember = "line_no";
            column1.HeaderText = "№";
            column1.Name = "column1";
            column1.Width = 25;
            // 
            // column2
            // 
            column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            column2.CustomizeCells = true;
            column2.DataMember = "str_number";
            column2.HeaderText = "Бирка";
            column2.MinimumWidth = 50;
            column2.Name = "column2";
            column2.Width = 50;
            // 
            // column3
            // 
            column3.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column3.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column3.CustomizeCells = true;
            column3.DataMember = "production";
            column3.HeaderText = "Сортим.";
            column3.MinimumWidth = 60;
            column3.Name = "column3";
            column3.Width = 60;
            // 
            // column4
            // 
            column4.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column4.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column4.CustomizeCells = true;
            column4.DataMember = "breed";
            column4.HeaderText = "Порода";
            column4.MinimumWidth = 60;
            column4.Name = "column4";
            column4.Width = 60;
            // 
            // column5
            // 
            column5.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column5.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column5.CustomizeCells = true;
            column5.DataMember = "diameter";
            column5.HeaderText = "D, см";
            column5.MinimumWidth = 40;
            column5.Name = "column5";
            column5.Width = 40;
            // 
            // column6
            // 
            column6.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column6.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column6.CustomizeCells = true;
            column6.DataMember = "height";
            column6.HeaderText = "H, м";
            column6.MinimumWidth = 34;
            column6.Name = "column6";
            column6.Width = 34;
            // 
            // column7
            // 
            column7.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column7.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column7.CustomizeCells = true;
            column7.DataMember = "length";
            column7.HeaderText = "L, м";
            column7.MinimumWidth = 32;
            column7.Name = "column7";
            column7.Width = 32;
            // 
            // column8
            // 
            column8.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column8.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column8.CustomizeCells = true;
            column8.DataMember = "width";
            column8.HeaderText = "W, м";
            column8.MinimumWidth = 37;
            column8.Name = "column8";
            column8.Width = 37;
            // 
            // column9
            // 
            column9.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column9.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            column9.CustomizeCells = true;
            column9.DataMember = "koef";
            column9.HeaderText = "K";
            column9.MinimumWidth = 19;
            column9.Name = "column9";
            column9.Width = 19;
            // 
            // column10
            // 
            column10.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column10.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column10.CustomizeCells = true;
            column10.DataMember = "volume";
            column10.HeaderText = "V, м3";
            column10.MinimumWidth = 40;
            column10.Name = "column10";
            column10.Width = 40;
            // 
            // column11
            // 
            column11.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column11.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column11.CustomizeCells = true;
            column11.DataMember = "height_class";
            column11.HeaderText = "Розряд";
            column11.MinimumWidth = 55;
            column11.Name = "column11";
            column11.Width = 55;
            // 
            // column12
            // 
            column12.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            column12.AutoSizeColumnMode = ((Resco.Controls.SmartGrid.AutoSizeColumnMode)(Resco.Controls.SmartGrid.AutoSizeColumnMode.Auto | Resco.Controls.SmartGrid.AutoSizeColumnMode.HeaderText));
            column12.CustomizeCells = true;
            column12.DataMember = "sort";
            column12.HeaderText = "Кл.як.";
            column12.MinimumWidth = 38;
            column12.Name = "column12";
            column12.Width = 38;
            // 
            // violationStyle1
            // 
            this.violationStyle1.BackColor = System.Drawing.Color.Tomato;
            this.violationStyle1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.violationStyle1.ForeColor = System.Drawing.Color.White;
            this.violationStyle1.Name = "violationStyle1";
            // 
            // violationStyle2
            // 
            this.violationStyle2.BackColor = System.Drawing.Color.DarkRed;
            this.violationStyle2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.violationStyle2.ForeColor = System.Drawing.Color.White;
            this.violationStyle2.Name = "violationStyle2";
            // 
            // wfStockRoomAcceptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 70 + 4 + 149 + 71);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Controls.Add(this.panelTop);
            this.Name = "wfStockRoomAcceptForm";
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.panelTop.ResumeElementLayout(false);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.wfTotals1.ResumeLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.Controls.UIElementPanelControl panelTop;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel l_docnum;
        private Resco.UIElements.UILabel l_date;
        private Resco.UIElements.UITextBox tb_Scan;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
        private wfUIButton btnViolation;
        private Resco.Controls.SmartGrid.Style violationStyle1;
        private Resco.Controls.SmartGrid.Style violationStyle2;
        private wfTotals wfTotals1;
    }
}
