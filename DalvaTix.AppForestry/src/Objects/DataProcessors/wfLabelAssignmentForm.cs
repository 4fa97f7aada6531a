/*
 * Lists every tag number from the device's free ranges in a grid, 100 rows per page, and marks the
 * ones already in use. The constructor expands each range into rows of a table keyed by number,
 * flags each tag against the used ranges and both registries, then numbers the rows in tag order.
 * GetView shows the page selected by _page. Search finds a typed or scanned number by key and
 * jumps to its page and row. The arrow buttons move _page, and the scanner handler is attached
 * only while the form is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Resco.UIElements;

using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Appraiser;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public class wfLabelAssignmentForm : Form
    {
        /// <summary>
        /// One row per tag number, filled once in the constructor and never cleared; GetView and
        /// Search only read it, so line_no stays fixed while the form is open.
        /// </summary>
        private readonly DataTable _dt = new DataTable();

        /// <summary>
        /// Zero-based index of the page shown; the arrow buttons and Search change it, and GetView
        /// has to run after every change.
        /// </summary>
        private int _page;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl2;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel uiLabel2;
        private wfResco.wfUITextBox tbSearch;
        private wfResco.wfUIButton btnCancel;
        private wfResco.wfUIButton btnDown;
        private wfResco.wfUIButton btnUp;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
        private Resco.Controls.SmartGrid.Column column1;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Column column3;
        private Resco.Controls.SmartGrid.Style numberStyle;

        public wfLabelAssignmentForm()
        {
            InitializeComponent();

            // line_no starts at 0 for every row and is filled in after loading, once the rows are
            // sorted by number.
            _dt.Columns.Add("line_no", typeof(int));
            DataColumn lblNo = _dt.Columns.Add("number", typeof(long));
            _dt.Columns.Add("status");
            // Keying on the tag number lets Search find a row directly; adding a number that is
            // already in the table throws and is logged below, so overlapping ranges give one row
            // per tag.
            _dt.PrimaryKey = new[] { lblNo };

            // The Appraiser build lists only tree tags; every other build lists tags of type 0 or
            // dissoluble tags.
            IEnumerable<wfPDAFreeLabels> freeList;
            if (wfSystem.appType == wfApplicationType.Appraiser)
            {
                freeList = wfSystem.myPDA.free_labels.Where(fl => fl.label_type == wfLabelType.Tree);
            }
            else
                freeList = wfSystem.myPDA.free_labels.Where(fl => fl.label_type == wfLabelType.Classic || fl.label_type == wfLabelType.Dissoluble);

            // The numbering loop and GetView below read the rows this callback adds to _dt.
            ProgressForm.ShowDialog(progress =>
                {
                    progress.ProgressCaption = "Розрахунок ...";
                    foreach (wfPDAFreeLabels fl in freeList)
                    {
                        progress.ProgressText = string.Format("Діапазон {0} - {1}", fl.label_from, fl.label_to);
                        // Both ends of a range are included, so 100..199 adds 100 tags; a range
                        // whose label_from is above label_to adds none.
                        for (long ii = fl.label_from; ii <= fl.label_to; ii++)
                        {
                            // Progress is the percent done within the current range. For the range
                            // 100..199, tag 149 gives 50/100*100 = 50.
                            progress.ProgressValue = (int)(((ii - fl.label_from + 1) / (decimal)(fl.label_to - fl.label_from + 1)) * 100);
                            // Any failure while building a row, including a failing registry
                            // lookup, skips only that tag and the loop goes on with the next.
                            try
                            {
                                // A tag is marked used if it lies inside any used range on the
                                // device or is found in either label registry.
                                _dt.Rows.Add(0, ii, wfSystem.myPDA.used_labels.Count(ul => ul.label_from <= ii && ul.label_to >= ii) > 0 || wfSqlManager.DataStore.Select<wfLabelRegistry>(ii, false) != null || wfSqlManager.DataStore.Select<aprLabelRegistry>(ii, false) != null ? "використана" : "");
                            }
                            catch (Exception ex)
                            {
                                wfErrLog.Write(ex, "_dt.Rows.Add");
                            }
                        }
                    }
                });

            // Rows are numbered 1..N in tag order, so every page holds a fixed slice of 100
            // numbers whatever order the ranges came in.
            DataView dv = new DataView(_dt) { Sort = "number" };
            for (int ii = 0; ii < dv.Count; ii++)
                dv[ii].Row["line_no"] = ii + 1;

            GetView();
        }

        private void GetView()
        {
            // Page p shows line_no from p*100+1 to (p+1)*100; for example page 2 shows lines
            // 201..300.
            DataView dv = new DataView(_dt) { RowFilter = string.Format("line_no > {0} and line_no <= {1}", _page * 100, (_page + 1) * 100), Sort = "number" };
            smartGrid1.DataSource = dv;
            smartGrid1.Refresh();

            // Only the first page has no page above it, so Up is off there.
            btnUp.Enabled = _page > 0;
            // The last page index is (N-1)/100, so 200 rows give pages 0 and 1, and no rows leave
            // only page 0 with both buttons off.
            btnDown.Enabled = _page < (_dt.Rows.Count - 1) / 100;
        }

        private void Search()
        {

            long number;
            try
            {
                // Text that is not a number makes Search do nothing, with no message.
                number = Int64.Parse(tbSearch.Text.Trim());
            }
            catch
            {
                return;
            }
            // Find looks up the primary key set in the constructor, so it matches the tag number
            // exactly, not its place in the grid.
            DataRow dr = _dt.Rows.Find(number);
            if (dr != null)
            {
                // Converts to a zero-based position: tag row line_no 257 is on page 2 at grid row
                // 56.
                int line_no = (int)dr["line_no"] - 1;
                _page = line_no / 100;
                GetView();
                // Row indexes are relative to the page view that GetView just set, which holds
                // only that page's rows; the grid scrolls to the row first and then selects it.
                smartGrid1.EnsureVisible(line_no % 100, 0);
                smartGrid1.ActiveRowIndex = line_no % 100;
            }
            else
                Resco.Controls.MessageBox.MessageBoxEx.Show("Бирку не знайдено.");
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a search; every other key just edits the text.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) Search();
        }

        private void tbSearch_Click(object sender, UIMouseEventArgs e)
        {
            // Selecting the whole text on a tap means the next number typed replaces the old one
            // instead of being appended to it.
            tbSearch.SelectionStart = 0;
            tbSearch.SelectionLength = tbSearch.Text.Length;
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // The Cancel button is matched by reference, and the arrow buttons by Name below.
            if (sender == btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                // Buttons are told apart by their Name, so the case labels have to match the names
                // set in InitializeComponent.
                switch (((wfResco.wfUIButton)sender).Name)
                {
                    case "btnDown":
                        {
                            // GetView disables Down on the last page, so paging stays within the
                            // table.
                            _page++;
                            break;
                        }

                    case "btnUp":
                        {
                            _page--;
                            break;
                        }

                    default:
                        {
                            // Any other button leaves the page as it is and skips the refresh.
                            return;
                        }
                }
                GetView();
            }
        }

        // обработчик события получения данных от сканера
        public void BarcodeEventHandler()
        {
            // The scanned code is searched exactly as if it had been typed, so a code that is not
            // a number is ignored and no message is shown.
            tbSearch.Text = Systems.Scanner.wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            Search();
        }

        private void wfLabelAssignmentForm_Activated(object sender, EventArgs e)
        {
            // The scanner handler is attached only while the form is active and removed again on
            // Deactivate, so scans do not reach this form while another form is in front.
            Systems.Scanner.wfScannerManager.Init();
            // Init runs on every activation, before the handler is attached.
            Systems.Scanner.wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void wfLabelAssignmentForm_Deactivate(object sender, EventArgs e)
        {
            // Detaching here pairs with each attach in Activated, so the form holds at most one
            // subscription at a time.
            Systems.Scanner.wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only null-checked; none of the controls below are added to it.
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
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The column DataMember names must match the column names in _dt, and the button Names
        /// must match the case labels in btn_Click. numberStyle pads tag numbers to nine digits, so
        /// tag 1234 shows as 000001234.
        /// </summary>
        private void InitializeComponent()
        {
            uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            uiLabel1 = new Resco.UIElements.UILabel();
            uiLabel2 = new Resco.UIElements.UILabel();
            tbSearch = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            uiElementPanelControl2 = new Resco.UIElements.Controls.UIElementPanelControl();
            btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            btnDown = new DalvaTix.AppForestry.wfResco.wfUIButton();
            btnUp = new DalvaTix.AppForestry.wfResco.wfUIButton();
            smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            column1 = new Resco.Controls.SmartGrid.Column();
            column2 = new Resco.Controls.SmartGrid.Column();
            column3 = new Resco.Controls.SmartGrid.Column();
            numberStyle = new Resco.Controls.SmartGrid.Style();
            uiElementPanelControl1.SuspendElementLayout();
            uiElementPanelControl2.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            uiElementPanelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            uiElementPanelControl1.Children.Add(uiLabel1);
            uiElementPanelControl1.Children.Add(uiLabel2);
            uiElementPanelControl1.Children.Add(tbSearch);
            uiElementPanelControl1.Name = "uiElementPanelControl1";
            uiElementPanelControl1.Size = new Size(240, 45);
            uiElementPanelControl1.TabIndex = 3;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.BackColor = Color.Black;
            uiLabel1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            uiLabel1.ForeColor = Color.White;
            uiLabel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Top, 0, 0, 0, 0, 240, 20);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "БИРКИ";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            uiLabel2.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 4, 22, 0, 0, 103, 20);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "Пошук за №";
            // 
            // tbSearch
            // 
            tbSearch.BackColor = Color.Black;
            tbSearch.CaretColor = Color.White;
            tbSearch.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            tbSearch.ForeColor = Color.White;
            tbSearch.IsNumeric = true;
            tbSearch.Layout = new ElementLayout(HAlignment.Right, VAlignment.Top, 0, 21, 5, 0, 124, 23);
            tbSearch.Name = "tbSearch";
            tbSearch.TabIndex = 2;
            tbSearch.KeyDown += tbSearch_KeyDown;
            tbSearch.Click += tbSearch_Click;
            // 
            // uiElementPanelControl2
            // 
            uiElementPanelControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            uiElementPanelControl2.Children.Add(btnCancel);
            uiElementPanelControl2.Children.Add(btnDown);
            uiElementPanelControl2.Children.Add(btnUp);
            uiElementPanelControl2.Location = new Point(0, 254);
            uiElementPanelControl2.Name = "uiElementPanelControl2";
            uiElementPanelControl2.Size = new Size(240, 40);
            uiElementPanelControl2.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.Black;
            btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            btnCancel.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            btnCancel.Name = "btnCancel";
            btnCancel.TabIndex = 3;
            btnCancel.Click += btn_Click;
            // 
            // btnDown
            // 
            btnDown.BackColor = Color.Black;
            btnDown.DisabledBackground.BackColor = Color.Gainsboro;
            btnDown.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            btnDown.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 210, 58, 0, 0, 60, 40);
            btnDown.Name = "btnDown";
            btnDown.TabIndex = 1;
            btnDown.wfDisableOnClick = false;
            btnDown.Click += btn_Click;
            // 
            // btnUp
            // 
            btnUp.BackColor = Color.Black;
            btnUp.DisabledBackground.BackColor = Color.Gainsboro;
            btnUp.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            btnUp.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 0, 45, 68, 0, 60, 40);
            btnUp.Name = "btnUp";
            btnUp.TabIndex = 2;
            btnUp.wfDisableOnClick = false;
            btnUp.Click += btn_Click;
            // 
            // smartGrid1
            // 
            smartGrid1.Columns.Add(column1);
            smartGrid1.Columns.Add(column2);
            smartGrid1.Columns.Add(column3);
            smartGrid1.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            smartGrid1.FullRowSelect = true;
            smartGrid1.HeaderFont = new Font("Tahoma", 10F, FontStyle.Bold);
            smartGrid1.Location = new Point(0, 45);
            smartGrid1.Name = "smartGrid1";
            smartGrid1.SelectionBackColor = Color.DarkGray;
            smartGrid1.Size = new Size(240, 209);
            smartGrid1.Styles.Add(numberStyle);
            smartGrid1.TabIndex = 2;
            smartGrid1.Text = "smartGrid1";
            // 
            // column1
            // 
            column1.Alignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            column1.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            column1.DataMember = "line_no";
            column1.HeaderText = "№ з/п";
            column1.Name = "column1";
            column1.Width = 47;
            // 
            // column2
            // 
            column2.Alignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            column2.AlternatingStyle = "numberStyle";
            column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            column2.DataMember = "number";
            column2.HeaderText = "№ бирки";
            column2.Name = "column2";
            column2.SelectionStyle = "numberStyle";
            column2.Style = "numberStyle";
            column2.Width = 63;
            // 
            // column3
            // 
            column3.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            column3.DataMember = "status";
            column3.HeaderText = "Статус";
            column3.Name = "column3";
            column3.Width = 49;
            // 
            // numberStyle
            // 
            numberStyle.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            numberStyle.FormatString = "{0:D9}";
            numberStyle.Name = "numberStyle";
            // 
            // wfLabelAssignmentForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 294);
            Controls.Add(smartGrid1);
            Controls.Add(uiElementPanelControl2);
            Controls.Add(uiElementPanelControl1);
            Name = "wfLabelAssignmentForm";
            Deactivate += wfLabelAssignmentForm_Deactivate;
            Activated += wfLabelAssignmentForm_Activated;
            uiElementPanelControl1.ResumeElementLayout(false);
            uiElementPanelControl2.ResumeElementLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }


}
