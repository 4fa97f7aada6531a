/*
 * Lets the user edit the header of a tree-marking document that the caller passes in, and writes
 * each choice straight into that object. The string properties present the document's values to
 * the grid panel's bindings. tb_Click opens catalog pickers for the cut type, quarter, section and
 * plot. The quarter, and optionally the section, held only in this form, narrow which plots are
 * offered. OK closes with DialogResult.OK only after every required value is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using Resco.Data.DataBinder;
using Resco.Drawing;
using Resco.Drawing.Brushes;
using Resco.Graphics.Painters;
using Resco.SmartGrid;
using Resco.SmartGrid.Drawing;
using Resco.UIElements;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.Appraiser
{
    public class aprTMHeadForm : wfBaseForm
    {
        private IContainer components = null;

        /// <summary>
        /// Set once in the constructor before the bindings exist. Every property and handler below
        /// reads or writes this same instance, so edits are visible to the caller.
        /// </summary>
        private aprTreeMarking theDoc = null;
        /// <summary>
        /// Years at zero or below are shown as blank. Text that fails to parse, such as "" or
        /// "12a", is stored as -1, so btnOK_Click rejects it. "12" is stored as 12.
        /// </summary>
        public string appraising_year { get { return theDoc.appraising_year > 0 ? theDoc.appraising_year.ToString() : ""; } set { try { theDoc.appraising_year = Int32.Parse(value); } catch { theDoc.appraising_year = -1; } } }
        public string year_of_use { get { return theDoc.year_of_use > 0 ? theDoc.year_of_use.ToString() : ""; } set { try { theDoc.year_of_use = Int32.Parse(value); } catch { theDoc.year_of_use = -1; } } }
        /// <summary>
        /// Read-only display values for the picked catalog items. Each shows an empty string until
        /// the cut type or plot is chosen.
        /// </summary>
        public string cut_name { get { return theDoc.cut_type != null ? theDoc.cut_type.name : ""; } }
        public string quarter_name { get { return theDoc.field != null ? theDoc.field.quarter_name : ""; } }
        public string section_name { get { return theDoc.field != null ? theDoc.field.section_name : ""; } }
        public string field_name { get { return theDoc.field != null ? theDoc.field.field_name : ""; } }
        /// <summary>
        /// Areas are formatted with two decimals, so 3.456 is shown as "3.46".
        /// </summary>
        public string total_area { get { return theDoc.field != null ? theDoc.field.total_area.ToString("0.00") : ""; } }
        public string used_area { get { return theDoc.field != null ? theDoc.field.used_area.ToString("0.00") : ""; } }

        public aprTMHeadForm(aprTreeMarking doc)
        {
            theDoc = doc;
            InitializeComponent();
            // Must follow InitializeComponent, which creates the ElementBindings. Their path
            // strings resolve against the properties of this form.
            this.uiGridPanel1.DataContext = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks run in a fixed order, and only the first missing value is reported. The form
        /// stays open until all four pass.
        /// </summary>
        private void btnOK_Click(object sender, UIMouseEventArgs e)
        {
            if (theDoc.appraising_year <= 0)
                Resco.Controls.MessageBox.MessageBoxEx.Show("Вкажiть рiк вiдводу!");
            else if (theDoc.year_of_use <= 0)
                Resco.Controls.MessageBox.MessageBoxEx.Show("Вкажiть на який рiк лiсоciка");
            else if (theDoc.cut_type == null)
                Resco.Controls.MessageBox.MessageBoxEx.Show("Виберiть вид рубки");
            else if (theDoc.field == null)
                Resco.Controls.MessageBox.MessageBoxEx.Show("Виберiть дiлянку");
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, UIMouseEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Dispatches on the control's Name, so the case strings must match the Name values set in
        /// InitializeComponent. The box is greyed and DoEvents lets it repaint before a modal
        /// picker blocks. The box goes back to black once the picker returns.
        /// </summary>
        private void tb_Click(object sender, UIMouseEventArgs e)
        {
            UITextBox tb = (UITextBox)sender;
            tb.BackColor = System.Drawing.Color.DarkGray;
            Application.DoEvents();
            switch (tb.Name)
            {
                case "tb_CutType":
                    // Each picker is disposed after it closes, whatever the user chose. A result
                    // of another type is ignored.
                    wfCatalogChoice chCut = new wfCatalogChoice(typeof(wfCutType), "Вид рубки");
                    if (chCut.ShowDialog() == DialogResult.OK)
                        if (chCut.Result is wfCutType)
                        {
                            theDoc.cut_type = (wfCutType)chCut.Result;
                            this.tb_CutType.Text = chCut.Result.name;
                        }
                    chCut.Dispose();
                    break;
                case "tb_Field":
                    // Plots are only offered within a chosen quarter.
                    if (this.__quarter != null)
                    {
                        // Loads every plot owned by the current subdivision and keeps those with a
                        // quarter link matching the chosen quarter. A chosen section narrows the
                        // list further. ToArray below runs the query at once, while __quarter and
                        // __section still hold the current choices.
                        IEnumerable<wfField> fs = wfSqlManager.DataStore.Select<wfField>("owner_id", wfSystem.mySubDivision.id)
                            .Where<wfField>(f => f.quarters.Count(q => q.quarter_id == this.__quarter.id) > 0);
                        if (this.__section != null)
                            fs = fs.Where<wfField>(f => f.sections.Count(q => q.section_id == this.__section.id) > 0);

                        wfCatalogChoice chLess = new wfCatalogChoice(fs.ToArray(), "Дiлянки");
                        if (chLess.ShowDialog() == DialogResult.OK)
                            if (chLess.Result is wfField)
                            {
                                theDoc.field = (wfField)chLess.Result;
                                // Clearing and resetting DataContext makes the bindings re-read
                                // field_name and both area properties. Without this, the new plot
                                // would not appear.
                                this.uiGridPanel1.DataContext = null;
                                this.uiGridPanel1.DataContext = this;
                            }
                        chLess.Dispose();
                    }
                    else
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Спочатку виберiть квартал.");
                    break;
                case "tb_Quarter":
                    // Quarters are looked up by the document's subdivision_id.
                    wfCatalogChoice chUn = new wfCatalogChoice(wfSqlManager.DataStore.Select<wfQuarter>("owner_id", theDoc.subdivision_id), "Квартали");
                    if (chUn.ShowDialog() == DialogResult.OK)
                        if (chUn.Result is wfQuarter)
                        {
                            this.tb_Quarter.Text = chUn.Result.name;
                            // The section, plot and area texts belonged to the previous quarter,
                            // so they are blanked. The section filter is dropped and the
                            // document's field_id is set to -1.
                            this.tb_Section.Text = this.l_area1.Text = this.l_area2.Text = this.tb_Field.Text = "";
                            this.__quarter = (wfQuarter)chUn.Result;
                            this.__section = null;
                            this.theDoc.field_id = -1;
                        }
                    chUn.Dispose();
                    break;
                case "tb_Section":
                    if (this.__quarter != null)
                    {
                        wfCatalogChoice chOU = new wfCatalogChoice(wfSqlManager.DataStore.Select<wfSection>("owner_id", this.__quarter.id), "Видiли");
                        if (chOU.ShowDialog() == DialogResult.OK)
                            if (chOU.Result is wfSection)
                            {
                                this.tb_Section.Text = chOU.Result.name;
                                // A new section narrows the plot list, so the shown plot and areas
                                // are blanked and field_id is set to -1 again.
                                this.tb_Field.Text = this.l_area1.Text = this.l_area2.Text = "";
                                this.__section = (wfSection)chOU.Result;
                                this.theDoc.field_id = -1;
                            }
                        chOU.Dispose();
                    }
                    else
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Спочатку виберiть квартал.");
                    break;
                case "tb_year1":
                case "tb_year2":
                    // Selects the whole year so the next digits replace it instead of appending.
                    tb.SelectionStart = 0;
                    tb.SelectionLength = tb.Text.Length;
                    break;
            }
            tb.BackColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// KeyDown for a key fires before its KeyPress, so the flag set here decides whether
        /// KeyPress swallows the character. Non-digit keys are blocked except Backspace. A digit is
        /// also blocked when Shift (0x10000) is held, since Shift+D2 would type a symbol.
        /// </summary>
        private void tb_year_KeyDown(object sender, KeyEventArgs e)
        {
            UITextBox tb = (UITextBox)sender;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                nonNumberEntered = e.KeyCode != Keys.Back;
            }
            else
                nonNumberEntered = (((int)e.KeyData & 0x10000) > 0);
        }

        private void tb_year_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = nonNumberEntered;
        }

        /// <summary>
        /// Shared between the two year-key handlers. It is only meaningful between a KeyDown and
        /// the KeyPress that follows it.
        /// </summary>
        private bool nonNumberEntered = false;
        /// <summary>
        /// The chosen quarter and section live only in this form as plot filters. They are not
        /// written to the document.
        /// </summary>
        private wfQuarter __quarter = null;
        private wfSection __section = null;

        #region Windows Form Designer generated code
        private wfResco.wfUIButton btnCancel;
        private wfResco.wfUIButton btnOK;
        private UIGridPanel uiGridPanel1;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UILabel uiLabel3;
        private UILabel uiLabel4;
        private UILabel uiLabel5;
        private UILabel uiLabel6;
        private UILabel uiLabel7;
        private UILabel uiLabel8;
        private UITextBox tb_year1;
        private UITextBox tb_year2;
        private UILabel l_area1;
        private UILabel l_area2;
        private UITextBox tb_CutType;
        private UITextBox tb_Field;
        private UITextBox tb_Quarter;
        private UITextBox tb_Section;
        private UITextBoxButton uiTextBoxButton1;

        /// <summary>
        /// The grid has eight equal rows. Captions sit in column 0 and editors in column 1. Each
        /// binding path must match a property name on this form.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new wfResco.wfUIButton();
            btnOK = new wfResco.wfUIButton();
            uiGridPanel1 = new UIGridPanel();
            uiLabel1 = new UILabel();
            uiLabel2 = new UILabel();
            uiLabel3 = new UILabel();
            uiLabel4 = new UILabel();
            uiLabel5 = new UILabel();
            uiLabel6 = new UILabel();
            uiLabel7 = new UILabel();
            uiLabel8 = new UILabel();
            tb_year1 = new UITextBox();
            tb_year2 = new UITextBox();
            l_area1 = new UILabel();
            l_area2 = new UILabel();
            tb_CutType = new UITextBox();
            tb_Field = new UITextBox();
            tb_Quarter = new UITextBox();
            tb_Section = new UITextBox();
            uiTextBoxButton1 = new UITextBoxButton();
            uiMainPanelControl.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add((UIElement)this.btnCancel);
            this.uiMainPanelControl.Children.Add((UIElement)this.btnOK);
            this.uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "МIСЦЕ ВIДВОДУ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add((UIElement)this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 194, 269, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btnOK_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel3, 0, 2);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel4, 0, 3);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel5, 0, 4);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel6, 0, 5);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel7, 0, 6);
            this.uiGridPanel1.Children.Add((UIElement)this.uiLabel8, 0, 7);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_year1, 1, 0);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_year2, 1, 1);
            this.uiGridPanel1.Children.Add((UIElement)this.l_area1, 1, 6);
            this.uiGridPanel1.Children.Add((UIElement)this.l_area2, 1, 7);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_CutType, 1, 2);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_Field, 1, 5);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_Quarter, 1, 3);
            this.uiGridPanel1.Children.Add((UIElement)this.tb_Section, 1, 4);
            this.uiGridPanel1.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Columns.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.uiGridPanel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percentage, true));
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(5, 1, 5, 1);
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Рiк вiдводу";
            this.uiLabel1.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Text = "Лiсосiка на рiк";
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = false;
            this.uiLabel3.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Text = "Вид рубки";
            this.uiLabel3.TabIndex = 2;
            this.uiLabel3.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = false;
            this.uiLabel4.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Text = "Квартал";
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = false;
            this.uiLabel5.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Text = "Видiл";
            this.uiLabel5.TabIndex = 4;
            this.uiLabel5.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = false;
            this.uiLabel6.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Text = "№ дiлянки";
            this.uiLabel6.TabIndex = 5;
            this.uiLabel6.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = false;
            this.uiLabel7.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Text = "S дiлянки, га";
            this.uiLabel7.TabIndex = 6;
            this.uiLabel7.TextAlignment = Alignment.MiddleRight;
            // 
            // uiLabel8
            // 
            this.uiLabel8.AutoSize = false;
            this.uiLabel8.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.uiLabel8.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.Text = "Експлуатацiйна S дiлянки, га";
            this.uiLabel8.TabIndex = 7;
            // 
            // tb_year1
            // 
            this.tb_year1.BackColor = System.Drawing.Color.Black;
            this.tb_year1.CaretColor = System.Drawing.Color.White;
            this.tb_year1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "appraising_year", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_year1.ForeColor = System.Drawing.Color.White;
            this.tb_year1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_year1.Name = "tb_year1";
            this.tb_year1.RoundedCornerRadius = 5;
            this.tb_year1.TabIndex = 8;
            this.tb_year1.TextAlignment = Alignment.MiddleLeft;
            this.tb_year1.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            this.tb_year1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_year_KeyDown);
            this.tb_year1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_year_KeyPress);
            // 
            // tb_year2
            // 
            this.tb_year2.BackColor = System.Drawing.Color.Black;
            this.tb_year2.CaretColor = System.Drawing.Color.White;
            this.tb_year2.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "year_of_use", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_year2.ForeColor = System.Drawing.Color.White;
            this.tb_year2.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_year2.Name = "tb_year2";
            this.tb_year2.RoundedCornerRadius = 5;
            this.tb_year2.TabIndex = 9;
            this.tb_year2.TextAlignment = Alignment.MiddleLeft;
            this.tb_year2.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            this.tb_year2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_year_KeyDown);
            this.tb_year2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_year_KeyPress);
            // 
            // l_area1
            // 
            this.l_area1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "total_area", DataSourceUpdateMode.OnPropertyChanged));
            this.l_area1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 82, 17);
            this.l_area1.Name = "l_area1";
            this.l_area1.TabIndex = 14;
            // 
            // l_area2
            // 
            this.l_area2.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "used_area", DataSourceUpdateMode.OnPropertyChanged));
            this.l_area2.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 82, 17);
            this.l_area2.Name = "l_area2";
            this.l_area2.TabIndex = 15;
            // 
            // tb_CutType
            // 
            this.tb_CutType.BackColor = System.Drawing.Color.Black;
            this.tb_CutType.CaretWidth = 0;
            this.tb_CutType.CharacterCasing = UITextBoxCharacterCasing.Upper;
            this.tb_CutType.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "cut_name", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_CutType.ForeColor = System.Drawing.Color.White;
            this.tb_CutType.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_CutType.Name = "tb_CutType";
            this.tb_CutType.ReadOnly = true;
            this.tb_CutType.RoundedCornerRadius = 5;
            this.tb_CutType.TabIndex = 16;
            this.tb_CutType.TextAlignment = Alignment.MiddleLeft;
            this.tb_CutType.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Field
            // 
            this.tb_Field.BackColor = System.Drawing.Color.Black;
            this.tb_Field.CaretWidth = 0;
            this.tb_Field.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "field_name", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Field.ForeColor = System.Drawing.Color.White;
            this.tb_Field.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_Field.Name = "tb_Field";
            this.tb_Field.ReadOnly = true;
            this.tb_Field.RoundedCornerRadius = 5;
            this.tb_Field.TabIndex = 17;
            this.tb_Field.TextAlignment = Alignment.MiddleLeft;
            this.tb_Field.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Quarter
            // 
            this.tb_Quarter.BackColor = System.Drawing.Color.Black;
            this.tb_Quarter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "quarter_name", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Quarter.ForeColor = System.Drawing.Color.White;
            this.tb_Quarter.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_Quarter.Name = "tb_Quarter";
            this.tb_Quarter.ReadOnly = true;
            this.tb_Quarter.RoundedCornerRadius = 5;
            this.tb_Quarter.TabIndex = 18;
            this.tb_Quarter.TextAlignment = Alignment.MiddleLeft;
            this.tb_Quarter.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Section
            // 
            this.tb_Section.BackColor = System.Drawing.Color.Black;
            this.tb_Section.Buttons.Add(this.uiTextBoxButton1);
            this.tb_Section.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "section_name", DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Section.ForeColor = System.Drawing.Color.White;
            this.tb_Section.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 26);
            this.tb_Section.Name = "tb_Section";
            this.tb_Section.ReadOnly = true;
            this.tb_Section.RoundedCornerRadius = 5;
            this.tb_Section.TabIndex = 19;
            this.tb_Section.TextAlignment = Alignment.MiddleLeft;
            this.tb_Section.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = TextBoxAction.Clear;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.HorizontalAlignment = HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.Size = new System.Drawing.Size(16, 16);
            this.uiTextBoxButton1.StateIcon = StateIcon.Focused;
            this.uiTextBoxButton1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBoxButton1_Click);
            // 
            // aprTMHeadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "aprTMHeadForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The clear button drops only the section filter, so the next plot list covers the whole
        /// quarter. The chosen plot stays in the document.
        /// </summary>
        private void uiTextBoxButton1_Click(object sender, UIMouseEventArgs e)
        {
            this.tb_Section.Text = "";
            this.__section = null;
        }

    }
}
