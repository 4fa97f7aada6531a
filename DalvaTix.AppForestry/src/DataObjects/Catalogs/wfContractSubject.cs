/*
 * A Windows Forms dialog that lists an array of contract detail rows in a Resco SmartGrid, under a
 * caption and two labels naming a contract and its subject. The caller uses the four-argument
 * constructor, which runs the designer setup first, then fills the labels and binds the array to
 * the grid. The dialog closes with OK or Cancel through one shared click handler. Tapping a column
 * header toggles how that column sizes itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.SmartGrid;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using Resco.UIElements;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public class wfContractSubject : System.Windows.Forms.Form
    {
        private Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
        private readonly int _screenHeight = Screen.PrimaryScreen.Bounds.Height;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        /// <summary>
        /// Starts as an empty array; the data constructor replaces it with the caller's array, the
        /// same reference the grid is bound to.
        /// </summary>
        private readonly wfContractDetails[] _theList = new wfContractDetails[0];
        private Resco.Controls.SmartGrid.SmartGrid smartGrid;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Column column3;
        private Resco.UIElements.Controls.UIElementPanelControl pnlTop;
        private Resco.UIElements.UILabel l_Caption;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro;
        private Resco.Controls.SmartGrid.Column column1;
        public wfContractDetails Result = null;
        private Resco.Controls.SmartGrid.Column column4;
        private Resco.Controls.SmartGrid.Column column5;
        private Resco.Controls.SmartGrid.Column column6;
        private Resco.Controls.SmartGrid.Column column7;
        private Resco.Controls.SmartGrid.Column column8;
        private Resco.Controls.SmartGrid.Column column9;
        private Resco.Controls.SmartGrid.Column column10;
        private Resco.UIElements.Controls.UIElementPanelControl infoPanel;
        private Resco.UIElements.UILabel l_Contract;
        private Resco.UIElements.UILabel l_Subject;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the components container, which was passed
            // to keyboardPro when it was created.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            components = new System.ComponentModel.Container();
            this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.smartGrid = new Resco.Controls.SmartGrid.SmartGrid();
            this.column1 = new Resco.Controls.SmartGrid.Column();
            this.column2 = new Resco.Controls.SmartGrid.Column();
            this.column3 = new Resco.Controls.SmartGrid.Column();
            this.column4 = new Resco.Controls.SmartGrid.Column();
            this.column5 = new Resco.Controls.SmartGrid.Column();
            this.column6 = new Resco.Controls.SmartGrid.Column();
            this.column7 = new Resco.Controls.SmartGrid.Column();
            this.column8 = new Resco.Controls.SmartGrid.Column();
            this.column9 = new Resco.Controls.SmartGrid.Column();
            this.column10 = new Resco.Controls.SmartGrid.Column();
            this.pnlTop = new Resco.UIElements.Controls.UIElementPanelControl();
            this.l_Caption = new Resco.UIElements.UILabel();
            this.keyboardPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.infoPanel = new Resco.UIElements.Controls.UIElementPanelControl();
            this.l_Contract = new Resco.UIElements.UILabel();
            this.l_Subject = new Resco.UIElements.UILabel();
            this.pnlBottom.SuspendElementLayout();
            this.pnlTop.SuspendElementLayout();
            this.infoPanel.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Children.Add(this.btnCancel);
            this.pnlBottom.Children.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 254);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // smartGrid
            // 
            this.smartGrid.AutoSizeRowsMode = Resco.Controls.SmartGrid.AutoSizeRowsMode.AllCellsExceptHeader;
            this.smartGrid.ColumnHeaderHeight = 32;
            this.smartGrid.Columns.Add(this.column1);
            this.smartGrid.Columns.Add(this.column2);
            this.smartGrid.Columns.Add(this.column3);
            this.smartGrid.Columns.Add(this.column4);
            this.smartGrid.Columns.Add(this.column5);
            this.smartGrid.Columns.Add(this.column6);
            this.smartGrid.Columns.Add(this.column7);
            this.smartGrid.Columns.Add(this.column8);
            this.smartGrid.Columns.Add(this.column9);
            this.smartGrid.Columns.Add(this.column10);
            this.smartGrid.FullRowSelect = true;
            this.smartGrid.GridLineColor = System.Drawing.Color.Black;
            this.smartGrid.HeaderBackColor = System.Drawing.Color.White;
            this.smartGrid.Location = new System.Drawing.Point(0, 53);
            this.smartGrid.Name = "smartGrid";
            this.smartGrid.SelectionBackColor = System.Drawing.Color.Transparent;
            this.smartGrid.SelectionForeColor = System.Drawing.Color.Black;
            this.smartGrid.Size = new System.Drawing.Size(240, 194);
            this.smartGrid.TabIndex = 1;
            this.smartGrid.Text = "smartGrid1";
            this.smartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid_HeaderClick);
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column1.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column1.DataMember = "Breed";
            this.column1.HeaderText = "Порода";
            this.column1.Name = "column1";
            this.column1.Width = 54;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column2.DataMember = "Sort";
            this.column2.HeaderText = "Клас\nякості";
            this.column2.Name = "column2";
            this.column2.Width = 76;
            // 
            // column3
            // 
            this.column3.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column3.DataMember = "LengthFrom";
            this.column3.HeaderText = "Довжина\nз";
            this.column3.Name = "column3";
            this.column3.Width = 73;
            // 
            // column4
            // 
            this.column4.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column4.DataMember = "LengthTo";
            this.column4.HeaderText = "Довжина\nпо";
            this.column4.Name = "column4";
            this.column4.Width = 81;
            // 
            // column5
            // 
            this.column5.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column5.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column5.DataMember = "DiameterGroup";
            this.column5.HeaderText = "Група\nдіаметрів";
            this.column5.Name = "column5";
            this.column5.Width = 102;
            // 
            // column6
            // 
            this.column6.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column6.DataMember = "Volume";
            this.column6.HeaderText = "Об\'єм\n(м³)";
            this.column6.Name = "column6";
            // 
            // column7
            // 
            this.column7.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column7.DataMember = "Production";
            this.column7.HeaderText = "Продукція";
            this.column7.Name = "column7";
            // 
            // column8
            // 
            this.column8.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column8.DataMember = "Price";
            this.column8.HeaderText = "Ціна\n(грн. без ПДВ)";
            this.column8.Name = "column8";
            // 
            // column9
            // 
            this.column9.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column9.DataMember = "DeliveryTerms";
            this.column9.HeaderText = "Умови\nпостав";
            this.column9.Name = "column9";
            // 
            // column10
            // 
            this.column10.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column10.DataMember = "VolumeAvailable";
            this.column10.HeaderText = "Об\'єм\nдоступний";
            this.column10.Name = "column10";
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.Children.Add(this.l_Caption);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(240, 21);
            this.pnlTop.TabIndex = 2;
            // 
            // l_Caption
            // 
            this.l_Caption.AutoSize = false;
            this.l_Caption.BackColor = System.Drawing.Color.Black;
            this.l_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Caption.ForeColor = System.Drawing.Color.White;
            this.l_Caption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // infoPanel
            // 
            this.infoPanel.Children.Add(this.l_Contract);
            this.infoPanel.Children.Add(this.l_Subject);
            this.infoPanel.Location = new System.Drawing.Point(0, 19);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(240, 35);
            this.infoPanel.TabIndex = 4;
            // 
            // l_Contract
            // 
            this.l_Contract.AutoSize = false;
            this.l_Contract.BorderColor = System.Drawing.Color.Black;
            this.l_Contract.BorderThickness = 1;
            this.l_Contract.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.l_Contract.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 18);
            this.l_Contract.Name = "l_Contract";
            this.l_Contract.Text = "№ договору";
            // 
            // l_Subject
            // 
            this.l_Subject.AutoSize = false;
            this.l_Subject.BorderColor = System.Drawing.Color.Black;
            this.l_Subject.BorderThickness = 1;
            this.l_Subject.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.l_Subject.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 17, 0, 0, 240, 18);
            this.l_Subject.Name = "l_Subject";
            this.l_Subject.TabIndex = 1;
            this.l_Subject.Text = "№ предмету договору";
            // 
            // wfContractSubject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.smartGrid);
            this.Name = "wfContractSubject";
            this.pnlBottom.ResumeElementLayout(false);
            this.pnlTop.ResumeElementLayout(false);
            this.infoPanel.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public wfContractSubject()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chaining to this() builds the controls first; without it, the label fields would still
        /// be null and setting their Text would throw.
        /// </summary>
        public wfContractSubject(wfContractDetails[] list, string contractName, string subjectName, string title) 
            : this()
        {
            // Only the contract number gets the "№ " prefix. These values replace the designer
            // placeholder texts.
            l_Contract.Text = "№ " + contractName;
            l_Subject.Text = subjectName;
            l_Caption.Text = title;
            // The chained assignment stores the list and binds it in one step. Each column then
            // reads its row property by its DataMember name, such as "Breed" or "Price".
            smartGrid.DataSource = _theList = list;
        }
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            var ctrl = (wfUIButton) sender;
            // Both buttons share this handler, and the sender is matched by reference to choose
            // the dialog result.
            if (ctrl == btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            if (ctrl == btnOK)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void smartGrid_HeaderClick(object sender, CellEventArgs eventArgs)
        {
            Column c = eventArgs.Cell.Column;
            // Any mode other than Both becomes Both, and Both returns to Header. For example,
            // column1 starts in Header, so a first tap sets Both and a second tap sets Header
            // again.
            c.AutoSizeColumnMode = c.AutoSizeColumnMode != AutoSizeColumnMode.Both ? AutoSizeColumnMode.Both : AutoSizeColumnMode.Header;
        }
        private void tb_Search_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
