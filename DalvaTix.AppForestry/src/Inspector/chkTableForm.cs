/*
 * Shows the tags of a check-results register in a grid, colours each row by its check status, and
 * displays the total count and volume. The constructor stores the register and calls Refresh,
 * which binds the tags to the grid and recomputes both totals. Clicking a row opens a per-line
 * dialog on the same register and then redraws the grid. Delete removes the selected line and
 * refreshes. OK closes only once every tag has been checked, and Exit closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.Controls.MessageBox;
using Resco.UIElements;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Inspector
{
    public class chkTableForm : Form
    {
        private IContainer components = null;

        #region Form_Constructor
        /// <summary>
        /// Shared register read by Refresh, the OK check and the line dialog; its labels array is
        /// replaced when a line is deleted.
        /// </summary>
        private chkResults theDoc = null;
        private bool readOnly = false;
        public chkTableForm(chkResults doc, bool read_only)
        {
            // Runs first because Refresh needs smartGrid1, l_Count and l_Volume to already exist.
            InitializeComponent();

            theDoc = doc;
            readOnly = read_only;

            // Must follow the assignment of theDoc, since Refresh reads its labels.
            Refresh();
        }
        #endregion


        private Label label1;
        private SmartGrid smartGrid1;
        private Style approveStyle;
        private Style rejectStyle;
        private Column column1;
        private Column column2;
        private Column column3;
        private Column column4;
        private Column column5;
        private Column column6;
        private Column column7;
        private Column column8;
        private Column column9;
        private Column column10;
        private UIElementPanelControl uiElementPanelControl1;
        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private wfUIButton btnDel;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UILabel l_Count;
        private UILabel l_Volume;
        private Column column11;
        private Style selectedApproveStyle;
        private Style selectedRejectStyle;

        #region Methods_Events
        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows_Form_Designer_generated_code
        /// <summary>
        /// Every column has CustomizeCells set, so CustomizeCell fires for all data cells. column11
        /// is added between breed and diameter, so grid order differs from field numbering.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.column1 = new Resco.Controls.SmartGrid.Column();
            this.column2 = new Resco.Controls.SmartGrid.Column();
            this.column3 = new Resco.Controls.SmartGrid.Column();
            this.column4 = new Resco.Controls.SmartGrid.Column();
            this.column11 = new Resco.Controls.SmartGrid.Column();
            this.column5 = new Resco.Controls.SmartGrid.Column();
            this.column6 = new Resco.Controls.SmartGrid.Column();
            this.column7 = new Resco.Controls.SmartGrid.Column();
            this.column8 = new Resco.Controls.SmartGrid.Column();
            this.column9 = new Resco.Controls.SmartGrid.Column();
            this.column10 = new Resco.Controls.SmartGrid.Column();
            this.approveStyle = new Resco.Controls.SmartGrid.Style();
            this.rejectStyle = new Resco.Controls.SmartGrid.Style();
            this.selectedApproveStyle = new Resco.Controls.SmartGrid.Style();
            this.selectedRejectStyle = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.l_Count = new Resco.UIElements.UILabel();
            this.l_Volume = new Resco.UIElements.UILabel();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "ДАНI РЕЄСТРУ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // smartGrid1
            // 
            this.smartGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.smartGrid1.Columns.Add(this.column1);
            this.smartGrid1.Columns.Add(this.column2);
            this.smartGrid1.Columns.Add(this.column3);
            this.smartGrid1.Columns.Add(this.column4);
            this.smartGrid1.Columns.Add(this.column11);
            this.smartGrid1.Columns.Add(this.column5);
            this.smartGrid1.Columns.Add(this.column6);
            this.smartGrid1.Columns.Add(this.column7);
            this.smartGrid1.Columns.Add(this.column8);
            this.smartGrid1.Columns.Add(this.column9);
            this.smartGrid1.Columns.Add(this.column10);
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.smartGrid1.Location = new System.Drawing.Point(4, 24);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.smartGrid1.Size = new System.Drawing.Size(233, 187);
            this.smartGrid1.Styles.Add(this.approveStyle);
            this.smartGrid1.Styles.Add(this.rejectStyle);
            this.smartGrid1.Styles.Add(this.selectedApproveStyle);
            this.smartGrid1.Styles.Add(this.selectedRejectStyle);
            this.smartGrid1.TabIndex = 1;
            this.smartGrid1.Text = "smartGrid1";
            this.smartGrid1.CustomizeCell += new Resco.Controls.SmartGrid.CustomizeCellHandler(this.smartGrid1_CustomizeCell);
            this.smartGrid1.CellClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_CellClick);
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.column1.CustomizeCells = true;
            this.column1.DataMember = "line_no";
            this.column1.HeaderText = "№";
            this.column1.Name = "column1";
            this.column1.Width = 25;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column2.CustomizeCells = true;
            this.column2.DataMember = "str_number";
            this.column2.HeaderText = "Бирка";
            this.column2.Name = "column2";
            // 
            // column3
            // 
            this.column3.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column3.CustomizeCells = true;
            this.column3.DataMember = "production_name";
            this.column3.HeaderText = "Продукцiя";
            this.column3.Name = "column3";
            // 
            // column4
            // 
            this.column4.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column4.CustomizeCells = true;
            this.column4.DataMember = "breed_name";
            this.column4.HeaderText = "Порода";
            this.column4.Name = "column4";
            // 
            // column11
            // 
            this.column11.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column11.CustomizeCells = true;
            this.column11.DataMember = "sort_name";
            this.column11.HeaderText = "Кл.Як.";
            this.column11.Name = "column11";
            this.column11.Width = 35;
            // 
            // column5
            // 
            this.column5.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column5.CustomizeCells = true;
            this.column5.DataMember = "diameter";
            this.column5.HeaderText = "D, см";
            this.column5.Name = "column5";
            this.column5.Width = 40;
            // 
            // column6
            // 
            this.column6.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column6.CustomizeCells = true;
            this.column6.DataMember = "length";
            this.column6.HeaderText = "L, м";
            this.column6.Name = "column6";
            this.column6.Width = 30;
            // 
            // column7
            // 
            this.column7.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column7.CustomizeCells = true;
            this.column7.DataMember = "height";
            this.column7.HeaderText = "H, м";
            this.column7.Name = "column7";
            this.column7.Width = 30;
            // 
            // column8
            // 
            this.column8.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column8.CustomizeCells = true;
            this.column8.DataMember = "height_class_name";
            this.column8.HeaderText = "Розряд";
            this.column8.Name = "column8";
            this.column8.Width = 50;
            // 
            // column9
            // 
            this.column9.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column9.CustomizeCells = true;
            this.column9.DataMember = "width";
            this.column9.HeaderText = "W, м";
            this.column9.Name = "column9";
            this.column9.Width = 35;
            // 
            // column10
            // 
            this.column10.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column10.CustomizeCells = true;
            this.column10.DataMember = "volume";
            this.column10.HeaderText = "Об\'єм";
            this.column10.Name = "column10";
            this.column10.Width = 40;
            // 
            // approveStyle
            // 
            this.approveStyle.BackColor = System.Drawing.Color.LightGreen;
            this.approveStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.approveStyle.Name = "approveStyle";
            // 
            // rejectStyle
            // 
            this.rejectStyle.BackColor = System.Drawing.Color.Tomato;
            this.rejectStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.rejectStyle.Name = "rejectStyle";
            // 
            // selectedApproveStyle
            // 
            this.selectedApproveStyle.BackColor = System.Drawing.Color.SeaGreen;
            this.selectedApproveStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.selectedApproveStyle.ForeColor = System.Drawing.Color.White;
            this.selectedApproveStyle.Name = "selectedApproveStyle";
            // 
            // selectedRejectStyle
            // 
            this.selectedRejectStyle.BackColor = System.Drawing.Color.Maroon;
            this.selectedRejectStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.selectedRejectStyle.ForeColor = System.Drawing.Color.White;
            this.selectedRejectStyle.Name = "selectedRejectStyle";
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.btnOK);
            this.uiElementPanelControl1.Children.Add(this.btnDel);
            this.uiElementPanelControl1.Children.Add(this.uiLabel1);
            this.uiElementPanelControl1.Children.Add(this.uiLabel2);
            this.uiElementPanelControl1.Children.Add(this.l_Count);
            this.uiElementPanelControl1.Children.Add(this.l_Volume);
            this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 210);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 84);
            this.uiElementPanelControl1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Вихiд";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 189, 59, 0, 0, 90, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Провести\r\nта закрити";
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Black;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 65, 47, 0, 0, 80, 40);
            this.btnDel.Name = "btnDel";
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "Видалити";
            this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.BorderThickness = 1;
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 6, 0, 0, 41, 151, 20);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 3;
            this.uiLabel1.Text = "Заг. об\'єм, куб. м ";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel2
            // 
            this.uiLabel2.BorderThickness = 1;
            this.uiLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 6, 0, 0, 62, 151, 20);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 4;
            this.uiLabel2.Text = "Загальна к-сть, шт.";
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.BackColor = System.Drawing.Color.Black;
            this.l_Count.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.l_Count.ForeColor = System.Drawing.Color.White;
            this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 8, 62, 75, 20);
            this.l_Count.Name = "l_Count";
            this.l_Count.TabIndex = 5;
            this.l_Count.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // l_Volume
            // 
            this.l_Volume.AutoSize = false;
            this.l_Volume.BackColor = System.Drawing.Color.Black;
            this.l_Volume.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.l_Volume.ForeColor = System.Drawing.Color.White;
            this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 8, 41, 75, 20);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 6;
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // chkTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.label1);
            this.Name = "chkTableForm";
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public override void Refresh()
        {
            // Rows are shown ordered by label_id, so the grid order can differ from the order of
            // the labels array.
            smartGrid1.DataSource = theDoc.labels.OrderBy(l => l.label_id).ToArray();
            // Counts all tags in the array, including those whose status is still Unknown.
            l_Count.Text = theDoc.labels.Length.ToString();
            // Volume is formatted to four decimals; for example, 0.12 plus 0.3 shows as 0.4200.
            l_Volume.Text = theDoc.labels.Sum(l => l.volume).ToString("0.0000");

            // Repaints the form after the grid source and totals have changed.
            base.Refresh();
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // All three buttons share this handler and are told apart by the Name set in
            // InitializeComponent, so renaming a button breaks its case.
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case "btnOK":
                    // Closing with OK requires that no tag is still Unknown; an empty register
                    // passes this check.
                    if (theDoc.labels.Count(l => l.success == chkStatus.Unknown) == 0)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                        MessageBoxEx.Show("Треба перевiрити ВСI бирки.");
                    break;
                case "btnDel":
                    // ActiveRowIndex is -1 when no row is selected, so delete does nothing then.
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        // Row.Data holds the element from the bound labels array, so it can be
                        // cast back to the register line.
                        var doc_line = (chkResultsTable)smartGrid1.Rows[smartGrid1.ActiveRowIndex].Data;
                        doc_line.Delete();
                        // The array is rebuilt without the deleted tag so the count, volume and
                        // grid in Refresh no longer include it.
                        theDoc.labels = theDoc.labels.Where(l => l.label_id != doc_line.label_id).ToArray();
                        // Rebinds the grid to the shortened array and recomputes count and volume,
                        // so the deleted row disappears.
                        Refresh();
                    }
                    break;
            }
        }

        private void smartGrid1_CustomizeCell(object sender, Resco.Controls.SmartGrid.CustomizeCellEventArgs e)
        {
            // Skips the header row and any row whose data is not a register line.
            if (!e.Cell.Row.IsHeader && e.Cell.Row.Data is chkResultsTable)
            {
                // Only Yes and No rows get a colour; Unknown rows keep the grid's default style.
                switch (((chkResultsTable)e.Cell.Row.Data).success)
                {
                    case chkStatus.No:
                        // The active row takes the darker variant, so the selection stays visible
                        // under the status colour.
                        if (e.Cell.RowIndex == smartGrid1.ActiveRowIndex)
                            e.Cell.Style = selectedRejectStyle;
                        else
                            e.Cell.Style = rejectStyle;
                        break;
                    case chkStatus.Yes:
                        if (e.Cell.RowIndex == smartGrid1.ActiveRowIndex)
                            e.Cell.Style = selectedApproveStyle;
                        else
                            e.Cell.Style = approveStyle;
                        break;
                }
            }
        }

        private void smartGrid1_CellClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
        {
            // Header clicks are ignored because their row carries no register line.
            if (e.Cell.Header) return;

            // The dialog gets the whole register plus the clicked line, and the using block
            // disposes it once ShowDialog returns.
            using (var check = new chkLineForm(theDoc, (chkResultsTable)e.Cell.Row.Data))
                check.ShowDialog();
            // The grid is redrawn after the dialog so colours show the new check status; totals
            // are not recomputed here.
            smartGrid1.Refresh();
        }

        #endregion
    }
}
