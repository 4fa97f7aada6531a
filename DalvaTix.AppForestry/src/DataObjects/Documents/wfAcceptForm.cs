/*
 * Shows one acceptance document's lines in a grid limited to one production type, with totals
 * below it. The user can add lines through a two-step wizard, edit or delete the selected line,
 * flip the sort order and close the form. The constructor picks the starting type from the first
 * line and fills the grid. After each change to the document, MyRefresh reloads the grid and
 * totals from _theDoc.nomenclature using the current filter and _sorting. For sawing documents
 * both views hold only Standart lines, and OK closes the form only if ControlSawVolume passes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems.Forms;
using Column = Resco.Controls.SmartGrid.Column;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Changes the wfAccept it is given in place. It returns DialogResult.OK only through the OK
    /// button.
    /// </summary>
    public class wfAcceptForm : Form
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor. Deleting a line replaces _theDoc.nomenclature with a new
        /// array rather than removing from the old one.
        /// </summary>
        readonly wfAccept _theDoc = null;
        /// <summary>
        /// False means the grid lists lines by number descending (newest first). The number column
        /// header flips it to ascending.
        /// </summary>
        bool _sorting = false;
        /// <summary>
        /// Backing field for filter. Assortment is only a starting value, because the constructor
        /// always assigns filter through the property.
        /// </summary>
        wfTypeProduction _filter = wfTypeProduction.Assortment;
        /// <summary>
        /// Only lines of this production type are shown in the grid, and the columns change to
        /// match. Changing it rebuilds the columns but does not reload the data; MyRefresh or the
        /// constructor does that.
        /// </summary>
        wfTypeProduction filter 
        {
            get => _filter;
            set 
            {
                _filter = value;

                // Every type-specific column is taken out first, so the type switch below starts
                // from the four fixed columns. Index is -1 when a column is not currently in the
                // grid.
                if (columnD.Index > -1) smartGrid1.Columns.Remove(columnD);
                if (columnPriceGroup.Index > -1) smartGrid1.Columns.Remove(columnPriceGroup);
                if (columnH.Index > -1) smartGrid1.Columns.Remove(columnH);
                if (columnL.Index > -1) smartGrid1.Columns.Remove(columnL);
                if (columnW.Index > -1) smartGrid1.Columns.Remove(columnW);
                if (columnK.Index > -1) smartGrid1.Columns.Remove(columnK);
                if (columnV.Index > -1) smartGrid1.Columns.Remove(columnV);
                if (columnR.Index > -1) smartGrid1.Columns.Remove(columnR);
                if (columnS.Index > -1) smartGrid1.Columns.Remove(columnS);

                // The order of Add calls sets the left-to-right column order. Whip has no quality
                // class (S) column, and only Stack shows H, W and K.
                switch (value)
                {
                    case wfTypeProduction.Assortment:
                    case wfTypeProduction.Package:
                        smartGrid1.Columns.Add(columnD);
                        smartGrid1.Columns.Add(columnL);
                        smartGrid1.Columns.Add(columnPriceGroup);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnS);
                        break;

                    case wfTypeProduction.Stack:
                        smartGrid1.Columns.Add(columnH);
                        smartGrid1.Columns.Add(columnL);
                        smartGrid1.Columns.Add(columnW);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnK);
                        smartGrid1.Columns.Add(columnS);
                        break;

                    // A type with no case here leaves only the four fixed columns: number, tag,
                    // production and breed.
                    case wfTypeProduction.Whip:
                        smartGrid1.Columns.Add(columnR);
                        smartGrid1.Columns.Add(columnD);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnL);
                        break;
                }
            }
        }

        /// <summary>
        /// Each row's Data is one wfAcceptNomenclature object; delete and edit cast the selected
        /// row's Data back to it.
        /// </summary>
        SmartGrid smartGrid1;
        UIElementPanelControl uiElementPanelControl1;
        wfUIButton btnAdd;
        wfUIButton btnOK;
        wfUIButton btnMenu;
        /// <summary>
        /// Pop-up that holds Delete and Edit. The add, delete and edit actions hide it, btnMenu
        /// toggles it, and OK leaves it as it is.
        /// </summary>
        UIElementPanelControl menuPanel;
        wfUIButton btnDel;
        wfUIButton btnEdit;
        Column columnD;
        Column columnH;
        Column columnL;
        Column columnW;
        Column columnK;
        Column columnV;
        Column columnR;
        Column columnS;
        /// <summary>
        /// Receives the whole filtered-by-status line array, not only the rows of the type shown in
        /// the grid.
        /// </summary>
        wfTotals wfTotals1;
        Column columnPriceGroup;
        System.ComponentModel.IContainer components = null;

        #endregion

        #region Allocator

        /// <summary>
        /// doc and doc.nomenclature are read with no null check, so both must be set before the
        /// form is created.
        /// </summary>
        public wfAcceptForm(wfAccept doc)
        {
            _theDoc = doc;

            // Must run before filter is assigned, because the setter removes and adds the column
            // objects created here.
            InitializeComponent();

            wfAcceptNomenclature[] refs;
            // In sawing documents only Standart lines are shown and totalled. Lines with Saw
            // status are counted only by ControlSawVolume.
            if (doc.type == wfTypeAccept.Saw)
            {
                refs = doc.nomenclature.Where(n => n.status == wfProductionStatus.Standart).ToArray();
                wfTotals1.hideWhip = true;
            }
            else refs = doc.nomenclature;
            wfTotals1.content = refs;

            // The first line decides which type is shown. With no lines the filter keeps its
            // Assortment default and that column set. It must be set before DataSource so the
            // query and columns agree.
            filter = refs.Length > 0 ? refs[0].production.type : wfTypeProduction.Assortment;
            // Same result as MyRefresh with _sorting false, since that is _sorting's starting
            // value.
            smartGrid1.DataSource = (from n in refs where (n.production.type == filter) orderby n.number descending select n).ToArray();
        }

        /// <summary>
        /// Frees the designer container if one was created, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// One click handler for all five buttons, chosen by Name, so each case string must match
        /// the Name set in InitializeComponent.
        /// </summary>
        void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnAdd":
                    menuPanel.Visible = false;

                    //=================================== мастер добавления строки ==========

                    int step = 1;

                    // Wizard state: 1 is the type choice and 2 is the line form. Reaching 3 means
                    // a line was added; 0 means the user cancelled at the type choice. Cancelling
                    // the line form goes back to the type choice, not out of the wizard.
                    while (0 < step && step < 3)
                        switch (step)
                        {
                            case 1: // выбор ассортимента
                                // Offers the production types allowed for this kind of acceptance
                                // document.
                                var dType = new wfProductionTypeChoice(typeof(wfAccept), _theDoc.type);
                                if (dType.ShowDialog() == DialogResult.OK)
                                {
                                    // The grid switches to the chosen type even if the line form
                                    // is then cancelled.
                                    filter = dType.Result;
                                    step++;
                                }
                                else step--;
                                // Disposed on every pass; the next loop pass creates a fresh
                                // dialog.
                                dType.Dispose();
                                break;

                            case 2: // добавляем строку - без бирки
                                // Opens an empty line form for the type just chosen, bound to the
                                // live document.
                                var f = new wfAcceptLineForm(_theDoc, filter);
                                DialogResult dr = f.ShowDialog();
                                // OK makes step 3 and ends the loop. Any other result makes step
                                // 1, so the type choice opens again.
                                if (dr == DialogResult.OK)
                                    step++;
                                else
                                    step--;
                                f.Dispose();

                                break;
                        }

                    //--------------------------------------------------------------------

                    MyRefresh();
                    // Returns focus to this form after the modal dialogs close.
                    Activate();


                    break;

                // Does nothing unless a grid row holding a document line is selected.
                case "btnDel":
                    menuPanel.Visible = false;
                    if (smartGrid1.SelectedCell != null && smartGrid1.SelectedCell.Row.Data is wfAcceptNomenclature)
                    {
                        var docLine = (wfAcceptNomenclature)smartGrid1.SelectedCell.Row.Data;
                        // The line's own Delete runs first, then the line is dropped from the
                        // document array below.
                        docLine.Delete();
                        // Lines are matched by number, so any other line with the same number is
                        // dropped from the document too.
                        _theDoc.nomenclature = (from n in _theDoc.nomenclature where (n.number != docLine.number) select n).ToArray();

                        // The selection is cleared before the data source is replaced, so it never
                        // points at a row from the old array.
                        smartGrid1.ActiveRowIndex = -1;
                        MyRefresh();
                    }
                    break;

                // Opens the same line form with the selected line. Its result is ignored and the
                // grid reloads either way.
                case "btnEdit":
                    menuPanel.Visible = false;
                    if (smartGrid1.SelectedCell != null && smartGrid1.SelectedCell.Row.Data is wfAcceptNomenclature)
                    {
                        var f = new wfAcceptLineForm(_theDoc, (wfAcceptNomenclature)smartGrid1.SelectedCell.Row.Data);
                        f.ShowDialog();
                        f.Dispose();
                        MyRefresh();
                        Activate();
                    }
                    break;

                case "btnMenu":
                    // Opens or closes the Delete/Edit pop-up without any other action.
                    menuPanel.Visible = !menuPanel.Visible;
                    break;
                case "btnOK":
                    bool flag;
                    // Documents other than sawing ones always pass straight to closing.
                    if (_theDoc.type == wfTypeAccept.Saw)
                        flag = ControlSawVolume();
                    else
                        flag = true;
                    // Closing is blocked for a sawing document while the sawn volume is below the
                    // original volume.
                    if (!flag)
                        MessageBoxEx.Show("Об'єм розкрижованих бирок меньше, ніж нових!");
                    else
                    {
                        // Setting DialogResult before Close is what tells the caller the document
                        // was accepted.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds totals and grid from the current document array. Example: with filter Stack,
        /// _sorting true and Stack lines numbered 3, 1 and 2, the grid shows 1, 2, 3; with _sorting
        /// false it shows 3, 2, 1.
        /// </summary>
        void MyRefresh()
        {
            // Totals cover all visible lines of every type, while the grid shows only the current
            // filter type.
            var cv = _theDoc.type != wfTypeAccept.Saw ? _theDoc.nomenclature :
                _theDoc.nomenclature.Where(n => n.status == wfProductionStatus.Standart).ToArray();

            // The grid query runs over this copy, while the totals get cv itself.
            var refs = cv.ToArray();

            wfTotals1.content = cv;
            var query = refs.Where(n => n.production.type == filter);
            
            smartGrid1.DataSource =
                (_sorting ? (from n in query orderby n.number ascending select n) :
                (from n in query orderby n.number descending select n)).ToArray();
        }

        /// <summary>
        /// Only the header row raises this event. Cell clicks elsewhere are not handled here.
        /// </summary>
        void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            var col = e.Cell.Column;

            // Any column whose data member ends in "number" (for example "str_number") toggles the
            // sort order. Other headers switch that column between fitting its cells and fitting
            // its header.
            if (col.DataMember.EndsWith("number"))
            {
                // Each click reverses the order, and the grid is reloaded right away with the new
                // order.
                _sorting = !_sorting;
                MyRefresh();
            }
            else 
             col.AutoSizeColumnMode = col.AutoSizeColumnMode == AutoSizeColumnMode.AllCells ? AutoSizeColumnMode.ColumnHeader : AutoSizeColumnMode.AllCells;
        }

        /// <summary>
        /// Compares the summed volume of Saw lines (new) with the Standart lines (original). For
        /// example, with Standart lines of 2.5 + 1.5 = 4.0 and Saw lines of 3.9, the check fails;
        /// with Saw lines of 4.0 it passes. When both sums are 0, the check passes.
        /// </summary>
        private bool ControlSawVolume()
        {
            // Sum over an empty selection gives 0, so a document with no Saw lines fails the check
            // if any Standart line has volume.
            decimal newVolume = _theDoc.nomenclature.Where(e => e.status == wfProductionStatus.Saw).Sum(e => e.volume);
            decimal oldVolume = _theDoc.nomenclature.Where(e => e.status == wfProductionStatus.Standart).Sum(e => e.volume);
            return oldVolume <= newVolume;
        }
        #endregion

        #region Designer

        /// <summary>
        /// The four fixed columns are local variables, so the filter setter cannot remove them and
        /// they always stay leftmost. All type-specific columns are added here at first, and the
        /// constructor's filter assignment then removes them and adds back the set for the chosen
        /// type. The tag column's data member "str_number" is the one whose header toggles the
        /// sort; "line_no" does not end in "number".
        /// </summary>
        void InitializeComponent()
        {
            columnD = new Column();
            smartGrid1 = new SmartGrid();
            columnPriceGroup = new Column();
            columnH = new Column();
            columnL = new Column();
            columnW = new Column();
            columnK = new Column();
            columnV = new Column();
            columnR = new Column();
            columnS = new Column();
            uiElementPanelControl1 = new UIElementPanelControl();
            btnAdd = new wfUIButton();
            btnOK = new wfUIButton();
            btnMenu = new wfUIButton();
            wfTotals1 = new wfTotals();
            menuPanel = new UIElementPanelControl();
            btnDel = new wfUIButton();
            btnEdit = new wfUIButton();
            var label1 = new Label();
            var column1 = new Column();
            var column2 = new Column();
            var column3 = new Column();
            var column4 = new Column();
            var volumeStyle = new Style();
            uiElementPanelControl1.SuspendElementLayout();
            wfTotals1.SuspendLayout();
            menuPanel.SuspendElementLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Black;
            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(240, 16);
            label1.Text = "ПЕРЕГЛЯД / ПРАВКА (приймання)";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // column1
            // 
            column1.Alignment = Alignment.TopLeft;
            column1.DataMember = "line_no";
            column1.HeaderText = "№";
            column1.Name = "column1";
            column1.Width = 29;
            // 
            // column2
            // 
            column2.Alignment = Alignment.TopLeft;
            column2.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            column2.DataMember = "str_number";
            column2.HeaderText = "Бирка";
            column2.MinimumWidth = 55;
            column2.Name = "column2";
            column2.Width = 55;
            // 
            // column3
            // 
            column3.Alignment = Alignment.TopLeft;
            column3.DataMember = "production";
            column3.HeaderText = "Сортим.";
            column3.MinimumWidth = 60;
            column3.Name = "column3";
            column3.Width = 69;
            // 
            // column4
            // 
            column4.Alignment = Alignment.TopLeft;
            column4.DataMember = "breed";
            column4.HeaderText = "Порода";
            column4.MinimumWidth = 60;
            column4.Name = "column4";
            column4.Width = 65;
            // 
            // volumeStyle
            // 
            volumeStyle.FormatString = "{0:0.0000}";
            volumeStyle.Name = "volumeStyle";
            // 
            // columnD
            // 
            columnD.Alignment = Alignment.TopLeft;
            columnD.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnD.DataMember = "diameter";
            columnD.HeaderText = "D, см";
            columnD.Name = "columnD";
            columnD.Width = 40;
            // 
            // smartGrid1
            // 
            smartGrid1.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCellsExceptHeader;
            smartGrid1.Columns.Add(column1);
            smartGrid1.Columns.Add(column2);
            smartGrid1.Columns.Add(column3);
            smartGrid1.Columns.Add(column4);
            smartGrid1.Columns.Add(columnD);
            smartGrid1.Columns.Add(columnPriceGroup);
            smartGrid1.Columns.Add(columnH);
            smartGrid1.Columns.Add(columnL);
            smartGrid1.Columns.Add(columnW);
            smartGrid1.Columns.Add(columnK);
            smartGrid1.Columns.Add(columnV);
            smartGrid1.Columns.Add(columnR);
            smartGrid1.Columns.Add(columnS);
            smartGrid1.Dock = DockStyle.Top;
            smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            smartGrid1.FullRowSelect = true;
            smartGrid1.GridLineColor = System.Drawing.Color.Black;
            smartGrid1.HeaderBackColor = System.Drawing.Color.White;
            smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            smartGrid1.HeaderForeColor = System.Drawing.Color.Black;
            smartGrid1.Location = new System.Drawing.Point(0, 16);
            smartGrid1.Name = "smartGrid1";
            smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            smartGrid1.Size = new System.Drawing.Size(240, 165);
            smartGrid1.Styles.Add(volumeStyle);
            smartGrid1.TabIndex = 1;
            smartGrid1.Text = "smartGrid1";
            smartGrid1.TouchScrolling = true;
            smartGrid1.HeaderClick += new CellClickHandler(smartGrid1_HeaderClick);
            // 
            // columnPriceGroup
            // 
            columnPriceGroup.Alignment = Alignment.TopLeft;
            columnPriceGroup.DataMember = "PriceGroup";
            columnPriceGroup.HeaderText = "Гр.Діам.";
            columnPriceGroup.MinimumWidth = 40;
            columnPriceGroup.Name = "columnPriceGroup";
            columnPriceGroup.Width = 58;
            // 
            // columnH
            // 
            columnH.Alignment = Alignment.TopLeft;
            columnH.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnH.DataMember = "height";
            columnH.HeaderText = "H, м";
            columnH.Name = "columnH";
            columnH.Width = 34;
            // 
            // columnL
            // 
            columnL.Alignment = Alignment.TopLeft;
            columnL.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnL.DataMember = "length";
            columnL.HeaderText = "L, м";
            columnL.Name = "columnL";
            columnL.Width = 32;
            // 
            // columnW
            // 
            columnW.Alignment = Alignment.TopLeft;
            columnW.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnW.DataMember = "width";
            columnW.HeaderText = "W, м";
            columnW.Name = "columnW";
            columnW.Width = 37;
            // 
            // columnK
            // 
            columnK.Alignment = Alignment.TopLeft;
            columnK.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnK.DataMember = "koef";
            columnK.HeaderText = "K";
            columnK.Name = "columnK";
            columnK.Width = 19;
            // 
            // columnV
            // 
            columnV.Alignment = Alignment.TopLeft;
            columnV.AlternatingStyle = "volumeStyle";
            columnV.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnV.DataMember = "volume";
            columnV.HeaderText = "V, м3";
            columnV.Name = "columnV";
            columnV.SelectionStyle = "volumeStyle";
            columnV.Style = "volumeStyle";
            columnV.Width = 40;
            // 
            // columnR
            // 
            columnR.Alignment = Alignment.TopLeft;
            columnR.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnR.DataMember = "height_class";
            columnR.HeaderText = "Розряд";
            columnR.Name = "columnR";
            columnR.Width = 52;
            // 
            // columnS
            // 
            columnS.Alignment = Alignment.TopLeft;
            columnS.AutoSizeColumnMode = AutoSizeColumnMode.AllCells;
            columnS.DataMember = "sort";
            columnS.HeaderText = "Кл.як.";
            columnS.Name = "columnS";
            columnS.Width = 38;
            // 
            // uiElementPanelControl1
            // 
            uiElementPanelControl1.Children.Add(btnAdd);
            uiElementPanelControl1.Children.Add(btnOK);
            uiElementPanelControl1.Children.Add(btnMenu);
            uiElementPanelControl1.Children.Add(wfTotals1);
            uiElementPanelControl1.Dock = DockStyle.Bottom;
            uiElementPanelControl1.Location = new System.Drawing.Point(0, 177);
            uiElementPanelControl1.Name = "uiElementPanelControl1";
            uiElementPanelControl1.Size = new System.Drawing.Size(240, 117);
            uiElementPanelControl1.TabIndex = 2;
            // 
            // btnAdd
            // 
            btnAdd.BackColor = System.Drawing.Color.Black;
            btnAdd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            btnAdd.ForeColor = System.Drawing.Color.White;
            btnAdd.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 44);
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Вибip\r\nоблiку";
            btnAdd.Click += new UIMouseEventHandler(btn_Click);
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.Black;
            btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            btnOK.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 207, 50, 0, 0, 60, 44);
            btnOK.Name = "btnOK";
            btnOK.TabIndex = 1;
            btnOK.Click += new UIMouseEventHandler(btn_Click);
            // 
            // btnMenu
            // 
            btnMenu.BackColor = System.Drawing.Color.Black;
            btnMenu.BorderColor = System.Drawing.Color.White;
            btnMenu.BorderThickness = 2;
            btnMenu.Image = wfImageManager.GetImage("Iconic.White.arrow_menu_40x32");
            btnMenu.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 0, 0, 0, 0, 78, 44);
            btnMenu.Name = "btnMenu";
            btnMenu.TabIndex = 2;
            btnMenu.Click += new UIMouseEventHandler(btn_Click);
            // 
            // wfTotals1
            // 
            wfTotals1.content = null;
            wfTotals1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Bottom, 0, 0, 0, 44, 240, 70);
            wfTotals1.Name = "wfTotals1";
            wfTotals1.TabIndex = 3;
            // 
            // menuPanel
            // 
            menuPanel.BackColor = System.Drawing.Color.Transparent;
            menuPanel.Children.Add(btnDel);
            menuPanel.Children.Add(btnEdit);
            menuPanel.Location = new System.Drawing.Point(81, 174);
            menuPanel.Name = "menuPanel";
            menuPanel.Size = new System.Drawing.Size(78, 86);
            menuPanel.Visible = false;
            // 
            // btnDel
            // 
            btnDel.BackColor = System.Drawing.Color.Black;
            btnDel.BorderColor = System.Drawing.Color.White;
            btnDel.BorderThickness = 2;
            btnDel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            btnDel.ForeColor = System.Drawing.Color.White;
            btnDel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Bottom, 0, 0, 0, 0, 78, 44);
            btnDel.Name = "btnDel";
            btnDel.Text = "Видалити";
            btnDel.Click += new UIMouseEventHandler(btn_Click);
            // 
            // btnEdit
            // 
            btnEdit.BackColor = System.Drawing.Color.Black;
            btnEdit.BorderColor = System.Drawing.Color.White;
            btnEdit.BorderThickness = 2;
            btnEdit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            btnEdit.ForeColor = System.Drawing.Color.White;
            btnEdit.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 78, 44);
            btnEdit.Name = "btnEdit";
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Правка";
            btnEdit.Click += new UIMouseEventHandler(btn_Click);
            // 
            // wfAcceptForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(240, 294);
            Controls.Add(menuPanel);
            Controls.Add(uiElementPanelControl1);
            Controls.Add(smartGrid1);
            Controls.Add(label1);
            Name = "wfAcceptForm";
            uiElementPanelControl1.ResumeElementLayout(false);
            wfTotals1.ResumeLayout();
            menuPanel.ResumeElementLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
