/*
 * Lets the user build a list of unique tag numbers, either scanned or typed, and returns them as
 * the dialog result. Each number goes through Add, which fills a two-column DataTable that the
 * grid displays. ЗАПИТ copies the tag column into Result and closes with OK, while ВИХIД closes
 * with Cancel. The scanner handler is attached while the form is active and detached when it loses
 * focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;

namespace DalvaTix.AppForestry.Inspector
{
    /// <summary>
    /// Клас відповідає за сканування бирок та формування їх переліку.
    /// </summary>
    public partial class chkScanerForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Filled only when the user confirms with btnOK, in grid order; otherwise it stays an
        /// empty array.
        /// </summary>
        public Nullable<int>[] Result = new Nullable<int>[0]; 

        /// <summary>
        /// Backing store for the grid, whose columns bind to "line_no" and "label_id" by name.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();

        /// <summary>
        /// Конструктор класу.
        /// </summary>
        public chkScanerForm()
        {
            InitializeComponent();

            // These column names must match the DataMember values of column1 and column2, or the
            // grid shows nothing.
            dt.Columns.Add("line_no", typeof(Int32));
            dt.Columns.Add("label_id", typeof(Int32));
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((UIRectangle)sender).Name)
            {
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
                case "btnOK":
                    List<int?> res = new List<int?>(dt.Rows.Count);
                    foreach (System.Data.DataRow k in dt.Rows) res.Add((int?)k["label_id"]);
                    Result = res.ToArray();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "btnDel":
                       // When no row is active the index is -1, so nothing is deleted.
                       if (smartGrid1.ActiveRowIndex>-1)
                        {
                            dt.Rows.RemoveAt(smartGrid1.ActiveRowIndex);
                            // Renumbers the rows so line numbers stay 1..n with no gaps; deleting
                            // row 2 of 1,2,3 leaves 1,2.
                            for (int ij = 0; ij < dt.Rows.Count; ij++) dt.Rows[ij]["line_no"] = ij + 1;
                            smartGrid1.DataSource = dt;
                            l_Total.Text = dt.Rows.Count.ToString();
                        }
                    break;               
            }
        }

        #region func
        /// <summary>
        /// Додавання рядків у грід.
        /// </summary>
        private void Add()
        {
            int barcode = -1;
            try
            {
                // Empty, non-numeric or out-of-range input throws, and the tag is silently
                // ignored.
                barcode = Int32.Parse(tb_Scan.Text.Trim());
            }
            catch { return; }

            int LineIndex = -1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A duplicate tag is never added a second time; the existing row is scrolled into
                // view and selected instead.
                if ((int)dt.Rows[i]["label_id"] == barcode)
                {
                    LineIndex = i;
                    break;
                }
            }
            if (LineIndex == -1)
            {
                // The new line number is the count before adding plus one: with two rows, scanning
                // 123 adds (3, 123).
                dt.Rows.Add(dt.Rows.Count+1, barcode);
                smartGrid1.DataSource = dt;
                l_Total.Text = dt.Rows.Count.ToString();
            }
            else
            {
                // Есть регистрация
                smartGrid1.EnsureVisible(LineIndex, 1);
                smartGrid1.ActiveRowIndex = LineIndex;
            }

        }

        #endregion

        #region Scan function

        /// <summary>
        /// Обработчик сканирования.
        /// </summary>
        public void BarcodeEventHandler()
        {
            // Takes the same path as pressing Enter: the scanned value is put in the text box,
            // then parsed by Add.
            tb_Scan.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            Add();
        }

        private void chkScanerForm_Activated(object sender, EventArgs e)
        {
            wfScannerManager.Init();
            // Subscribes on every activation; the matching unsubscribe in Deactivate keeps the
            // handler from being attached more than once.
            wfScannerManager.OnGotBarcodeEvent += new Action(BarcodeEventHandler);            
        }        

        private void chkScanerForm_Deactivate(object sender, EventArgs e)
        {
            // Removal works with a new delegate because delegates compare equal by target and
            // method.
            wfScannerManager.OnGotBarcodeEvent -= new Action(BarcodeEventHandler);
        }

        /// <summary>
        /// Set in KeyDown and read in the KeyPress that follows, because only KeyPress can suppress
        /// the typed character.
        /// </summary>
        private bool nonNumberEntered = false;

        private void tb_Scan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            nonNumberEntered = false;
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter) 
                Add();
            else if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) &&
                    (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                if (e.KeyCode != Keys.Back)
                    nonNumberEntered = true;
            }
            else
            {
                // Shift with a digit key gives a symbol, not a digit, so it is rejected as well.
                if ((e.KeyData & Keys.Shift) > 0)
                    nonNumberEntered = true;
            }
        }

        private void tb_Scan_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = nonNumberEntered;
        }

        #endregion
    }
}
