/*
 * Edits one nomenclature line of an inventory document in a Resco-based form. The constructor
 * binds the line to the panel, adds one of three measurement panels according to the product type,
 * and sets which fields are editable from the document type. Tag-exchange documents take a scanned
 * or typed tag number that CheckLabel validates; quality-change documents let species and product
 * be picked from choice dialogs, and volume is then recalculated. OK validates the line, can copy
 * a product change to the rest of the document, and closes the form. The scanner is subscribed on
 * activation and released on deactivation.
 */
using Resco.UIElements;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using System.Linq;
using DalvaTix.AppForestry.Helpers;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// uiMainPanelControl, uiPanel and uiCaption are not declared in this class, so they come from
    /// wfBaseForm.
    /// </summary>
    public class wfInventLabelForm : DalvaTix.AppForestry.Systems.wfBaseForm
    {
        #region Disposable Support

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region WinForms

        private System.ComponentModel.IContainer components = null;
        private UILabel l_Count;
        private UIGridPanel uiGridPanel1;
        private wfUITextBox tb_Scan;
        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private wfAssortmentPanel assortmentPanel;
        private wfStackPanel stackPanel;
        private wfTreePanel treePanel;
        private UITextBox tb_Breed;
        private UITextBox tb_Production;
        private UICheckBox uiGroupChange;

        /// <summary>
        /// Builds the control tree. The buttons and the group checkbox go into the main panel, and
        /// the count label, the species/product grid and the scan box go into uiPanel. The three
        /// measurement panels are created and laid out but not added, because the constructor adds
        /// just one of them. tb_Breed and tb_Production bind their Text to the breed and production
        /// of whatever DataContext is set later.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_Count = new Resco.UIElements.UILabel();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.tb_Breed = new Resco.UIElements.UITextBox();
            this.tb_Production = new Resco.UIElements.UITextBox();
            this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.assortmentPanel = new wfAssortmentPanel();
            this.stackPanel = new wfStackPanel();
            this.treePanel = new wfTreePanel();
            this.uiGroupChange = new Resco.UIElements.UICheckBox();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.assortmentPanel.SuspendLayout();
            this.stackPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.uiGroupChange);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "Вид продукции";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.l_Count);
            this.uiPanel.Children.Add(this.uiGridPanel1);
            this.uiPanel.Children.Add(this.tb_Scan);
            this.uiPanel.Children.Add(uiLabel5);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 52, 17);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Порода";
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 73, 17);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "Продукцiя";
            // 
            // uiLabel5
            // 
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 24, 0, 0, 8, 51, 20);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 3;
            uiLabel5.Text = "Бирка";
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
            this.l_Count.Name = "l_Count";
            this.l_Count.Text = "Кол-во бирок";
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
            // tb_Breed
            // 
            this.tb_Breed.BackColor = System.Drawing.Color.Black;
            this.tb_Breed.CaretColor = System.Drawing.Color.White;
            this.tb_Breed.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "breed", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Breed.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tb_Breed.ForeColor = System.Drawing.Color.White;
            this.tb_Breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 159, 27);
            this.tb_Breed.Name = "tb_Breed";
            this.tb_Breed.ReadOnly = true;
            this.tb_Breed.TabIndex = 2;
            this.tb_Breed.KeyDown += new KeyEventHandler(tb_KeyDown);
            this.tb_Breed.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Production
            // 
            this.tb_Production.BackColor = System.Drawing.Color.Black;
            this.tb_Production.CaretColor = System.Drawing.Color.White;
            this.tb_Production.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "production", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Production.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tb_Production.ForeColor = System.Drawing.Color.White;
            this.tb_Production.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 159, 27);
            this.tb_Production.Name = "tb_Production";
            this.tb_Production.ReadOnly = true;
            this.tb_Production.TabIndex = 3;
            this.tb_Production.KeyDown += new KeyEventHandler(tb_KeyDown);
            this.tb_Production.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Scan
            // 
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.CaretColor = System.Drawing.Color.White;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.IsNumeric = true;
            this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 152, 0, 5, 4, 157, 30);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.TabIndex = 2;
            this.tb_Scan.KeyDown += new KeyEventHandler(tb_KeyDown);
            this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 2, 2, 2, 2, 50, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 2, 2, 2, 2, 110, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Зберегти";
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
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
            // uiGroupChange
            // 
            this.uiGroupChange.AutoSize = false;
            this.uiGroupChange.BackColor = System.Drawing.Color.Black;
            this.uiGroupChange.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiGroupChange.ForeColor = System.Drawing.Color.White;
            this.uiGroupChange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Stretch, 60, 2, 120, 2, 60, 40);
            this.uiGroupChange.Name = "uiGroupChange";
            this.uiGroupChange.TabIndex = 4;
            this.uiGroupChange.Text = "ГР.";
            this.uiGroupChange.CheckedChanged += new EventHandler(this.uiGroupChange_CheckedChanged);

            // 
            // wfInventLabelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfInventLabelForm";
            this.Deactivate += new System.EventHandler(this.wfInventLabelForm_Deactivate);
            this.Activated += new System.EventHandler(this.wfInventLabelForm_Activated);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.assortmentPanel.ResumeLayout();
            this.stackPanel.ResumeLayout();
            this.treePanel.ResumeLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selects the whole scan text before focusing, so the next scan or keystrokes replace it.
        /// Each measurement panel receives this method as GiveAwayFocus so it can hand focus back
        /// here.
        /// </summary>
        public void TakeFocus()
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
            tb_Scan.Focus();
        }

        #endregion

        #region Private field

        /// <summary>
        /// The document being edited. Its nomenclature is searched for duplicate tags and counted
        /// for the header label.
        /// </summary>
        readonly wfInvent _theDoc;
        /// <summary>
        /// The product the line had when the form opened. Group mode compares against it to find
        /// which lines to switch.
        /// </summary>
        readonly wfProduction _oldProduction;
        /// <summary>
        /// The same object that becomes uiPanel.DataContext. btn_Click validates through this field
        /// while writing the number and diameter group through DataContext.
        /// </summary>
        private wfNomenclature _docLine;

        #endregion

        #region Constructor: Открывает наименование для редактирования

        /// <summary>
        /// docLine and its production must be non-null, because production.type is read right after
        /// binding.
        /// </summary>
        public wfInventLabelForm(wfInvent doc, wfNomenclature docLine)
        {
            _docLine = docLine;
            _theDoc = doc;

            // Controls must exist before the DataContext and panels below are set.
            InitializeComponent();

            // Gives the species and product boxes their bound values from this line.
            uiPanel.DataContext = docLine;

            // Captured before any edit, so a later product choice does not overwrite the reference
            // used by group mode.
            _oldProduction = docLine.production;
            // The group checkbox appears only for quality-change documents, and only when the
            // application option allows it.
            uiGroupChange.Visible = wfApplicationParameter.GetValue(wfApplicationParameter.AddtionalOptionsEnum.InventChangeProduction, false) && _theDoc.type == wfTypeInvent.QualityChange;

            // Package shares the assortment panel. Any other product type adds no panel and keeps
            // the caption from InitializeComponent.
            switch (docLine.production.type)
            {
                case wfTypeProduction.Assortment:
                case wfTypeProduction.Package:
                    uiPanel.Children.Add(assortmentPanel);
                    assortmentPanel.DataContext = docLine;
                    assortmentPanel.Refresh();
                    assortmentPanel.SetReadOnly(doc.type);
                    assortmentPanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "СОРТИМЕНТИ";
                    // This call passes null and zero inputs, before any values are edited.
                    wfCubature.GetVolume(null, null, 0, 0);
                    break;
                case wfTypeProduction.Stack:
                    uiPanel.Children.Add(stackPanel);
                    stackPanel.DataContext = docLine;
                    stackPanel.Refresh();
                    stackPanel.SetReadOnly(doc.type);
                    stackPanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "ШТАБЕЛЬ";
                    // Скорректировать штабель 
                    if (docLine.production.type == wfTypeProduction.Stack)
                    {
                        // Applies whether the chosen product uses a quality class before the
                        // width-rule flag is set.
                        stackPanel.SetSort(docLine.production.use_sort);
                        // Stack products with ids 59, 52 and 58 get the narrow width range (0.25–2
                        // m) in btn_Click; this flag is passed to the stack panel for every other
                        // id. The same id list appears in tb_Click and btn_Click, so all three
                        // must change together.
                        bool changeProduction = !(new int[] { 59, 52, 58 }).Contains(docLine.production.id); // НЕ арій, рейка, рейка мск
                        stackPanel.ChangeProduction(changeProduction);
                    }
                    break;
                case wfTypeProduction.Whip:
                    uiPanel.Children.Add(treePanel);
                    treePanel.DataContext = docLine;
                    treePanel.Refresh();
                    treePanel.SetReadOnly(doc.type);
                    treePanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "ХЛИСТИ";
                    // Called with -1 and zero inputs when the whip panel opens, before any values
                    // are edited.
                    wfCubatureTree.GetVolume(-1, -1, 0);
                    break;
            }
            // Decides editability: tag exchange edits only the scan box, quality change edits only
            // species and product, and any other type is view-only.
            switch (doc.type)
            {
                case wfTypeInvent.LabelExchange:
                    // For tag exchange, the count is the lines whose number differs from the old
                    // tag.
                    this.l_Count.Text = string.Format("Змінено нумерацію {0} бирок", doc.nomenclature.Count(n => n.number != n.old_label));
                    tb_Scan.Enabled = true;
                    tb_Production.Enabled = tb_Breed.Enabled = false;
                    break;
                case wfTypeInvent.QualityChange:
                    this.l_Count.Text = string.Format("Змінено якість {0} бирок", doc.nomenclature.Count(n => n.changed));
                    tb_Scan.Enabled = false;
                    // Scanning is disabled outside tag exchange; the field only displays the
                    // current number.
                    tb_Scan.Text = docLine.str_number;
                    tb_Production.Enabled = tb_Breed.Enabled = true;
                    break;
                default:
                    // All three boxes are disabled, and only the current number is shown.
                    tb_Production.Enabled = tb_Breed.Enabled = tb_Scan.Enabled = false;
                    tb_Scan.Text = docLine.str_number;
                    break;
            }
        }

        //Проверим бирку
        private bool CheckLabel()
        {
            // An anonymous type lets the parsed value live in a variable whose type is fixed by
            // the initializer. A non-numeric, empty or overflowing scan leaves -1, which the check
            // below rejects.
            var label = new { labelId = -1L };
            // long.Parse throws on empty, non-numeric or overflowing text; the empty catch keeps
            // the -1 default.
            try
            {
                label = new { labelId = long.Parse(this.tb_Scan.Text) };

            }
            catch { }

            // Zero and negative numbers are rejected along with unparsed text.
            if (label.labelId < 1L)
            {
                Resco.Controls.MessageBox.MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
                return false;
            }
            //проверим есть ли в номенклатуре с таким номером.
            //проверим попадает ли в диапазон.
            if (_theDoc.nomenclature.Count(n => n.number == label.labelId) > 0 || !wfLabelRegistry.CheckLabel(label.labelId))
            {
                // Rejects a tag already held by any line of this document, or one the label
                // registry refuses. The number is padded to nine digits, so 123 shows as
                // 000000123.
                Resco.Controls.MessageBox.MessageBoxEx.Show("Бирка за № " + label.labelId.ToString("D9") + " використана!\nВідскануйте наступну бирку.", "ДОВІДКА");
                return false;
            }

            // A tag that passes the usage check can still be refused when it is not assigned to
            // this device.
            if (!wfLabelAssignment.CheckLabel(label.labelId))
            {
                Resco.Controls.MessageBox.MessageBoxEx.Show("Бирка за № " + label.labelId.ToString("D9") + " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.", "ДОВІДКА");
                return false;
            }

            // Reached only after all three checks pass. The method reports validity but never
            // stores the number.
            return true;
        }

        /// <summary>
        /// Public so it can be attached to the scanner's static event.
        /// </summary>
        public void BarcodeEventHandler()
        {

            // The scanner result replaces whatever was typed. The check below only shows a
            // message, and the number is written to the line only when OK is pressed.
            this.tb_Scan.Text = wfScannerManager.LastBarcode;

            wfDeviceManager.Vibrate(500);

            // The result is ignored, so an invalid scan leaves its text in the box until it is
            // replaced.
            CheckLabel();
        }
        /// <summary>
        /// Runs each time the form becomes active, so the scanner is re-initialised after returning
        /// from choice dialogs or other windows.
        /// </summary>
        private void wfInventLabelForm_Activated(object sender, EventArgs e)
        {
            if (_theDoc.type == wfTypeInvent.LabelExchange)
            {
                // The scanner is hooked only for tag-exchange documents. Deactivate unsubscribes
                // the same handler, so repeated activation does not stack subscriptions.
                wfScannerManager.Init();
                wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
            }
        }

        /// <summary>
        /// Uses the same type test as Activated, so every subscription made there is matched by a
        /// removal here.
        /// </summary>
        private void wfInventLabelForm_Deactivate(object sender, EventArgs e)
        {
            if (_theDoc.type == wfTypeInvent.LabelExchange)
                wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        /// <summary>
        /// Shared by all three text boxes and told apart by control Name, so renaming a control
        /// silently disables its branch.
        /// </summary>
        private void tb_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {

            // The bound line, the same object as _docLine.
            wfNomenclature nomenclature = (wfNomenclature)uiPanel.DataContext;
            switch (((UITextBox)sender).Name)
            {
                case "tb_Breed":
                    using (wfBreed_Choice frmBreedChoice = new wfBreed_Choice())
                    {
                        // Group choice of species is offered only for stack lines.
                        frmBreedChoice.SetGroupChoice(nomenclature.production.type == wfTypeProduction.Stack);
                        // Both OK and a non-null result are required; anything else leaves species
                        // and volume untouched.
                        if (frmBreedChoice.ShowDialog() == DialogResult.OK && frmBreedChoice.Result != null)
                        {
                            nomenclature.breed = frmBreedChoice.Result;
                            this.tb_Breed.Text = frmBreedChoice.Result.name;
                            RecalcVolume(nomenclature);
                        }
                    }
                    break;
                case "tb_Production":


                    // The choice is limited to products of the line's current type, so the
                    // measurement panel opened in the constructor stays valid.
                    wfProduction[] arr = wfSqlManager.DataStore.Select<wfProduction>("type", nomenclature.production.type);
                    // The using block disposes the dialog even on the early return.
                    using (wfCatalogChoice fProductionChoice = new wfCatalogChoice(arr, "ВИБІР ПРОДУКЦІЇ"))
                    {
                        // Cancelling, or picking something that is not a product, leaves the line
                        // unchanged.
                        if (fProductionChoice.ShowDialog() != DialogResult.OK || !(fProductionChoice.Result is wfProduction)) return;

                        nomenclature.production = (wfProduction)fProductionChoice.Result;
                        this.tb_Production.Text = fProductionChoice.Result.name;
                    }
                    // For a stack line this does nothing, so the stack panel is updated through
                    // SetSort and ChangeProduction below.
                    RecalcVolume(nomenclature);
                    if (nomenclature.production.type == wfTypeProduction.Stack)
                    {
                        stackPanel.SetSort(nomenclature.production.use_sort);
                        bool changeProduction = !(new int[] { 59, 52, 58 }).Contains(nomenclature.production.id); // НЕ арій, рейка, рейка мск
                        stackPanel.ChangeProduction(changeProduction);
                    }
                    break;
                case "tb_Scan":
                    // Selects all the text so a tap followed by typing replaces the whole number.
                    this.tb_Scan.SelectionStart = 0;
                    this.tb_Scan.SelectionLength = this.tb_Scan.Text.Length;
                    break;
            }

        }
        /// <summary>
        /// Only assortment and whip lines have a recalculation path here. Package lines use the
        /// assortment panel but are not recalculated by this method.
        /// </summary>
        private void RecalcVolume(wfNomenclature docLine)
        {
            // Stack and package lines are not recalculated here. Stack product changes are handled
            // by SetSort/ChangeProduction in the caller.
            switch (docLine.production.type)
            {
                case wfTypeProduction.Assortment:
                    assortmentPanel.RecalcVolume(null, EventArgs.Empty);
                    break;
                case wfTypeProduction.Whip:
                    treePanel.RecalcVolume();
                    break;
            }
        }

        /// <summary>
        /// Only Enter is acted on, and every other key passes through unhandled.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
            {
                wfTypeProduction production_type = ((wfNomenclature)uiPanel.DataContext).production.type;
                switch (((UITextBox)sender).Name)
                {
                    // For a whip line Enter skips the product dialog and moves straight to the
                    // tree panel. Other types open the product choice by calling tb_Click directly
                    // with tb_Production as sender.
                    case "tb_Breed":
                        // далее переход на продукцию или на панелы
                        if (production_type == wfTypeProduction.Whip) goto case "tb_Production";
                        tb_Click(tb_Production, new Resco.UIElements.UIMouseEventArgs(tb_Production));
                        break;
                    case "tb_Production":
                        // переход на панели
                        switch (production_type)
                        {
                            // Package has no case here, so Enter on the product box leaves focus
                            // where it is.
                            case wfTypeProduction.Assortment: assortmentPanel.TakeFocus(); break;
                            case wfTypeProduction.Stack: stackPanel.TakeFocus(); break;
                            case wfTypeProduction.Whip: treePanel.TakeFocus(); break;
                        }
                        break;
                    case "tb_Scan":
                        // Enter only validates and shows a message; the number is stored on the
                        // line by btn_Click.
                        CheckLabel();
                        break;
                }
            }
        }

        #endregion

        #region Обработка собыйтий

        /// <summary>
        /// Handles both buttons. Cancel only sets the result, and OK runs validation that can
        /// return early without closing.
        /// </summary>
        void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Cancel falls through to Close() below without saving.
            if (sender == btnCancel)
                DialogResult = DialogResult.Cancel;

            if (sender == btnOK)
            {
                ((wfNomenclature)uiPanel.DataContext).SetDiameterGroup();
                // Each failed check returns before DialogResult is set, so the form stays open for
                // correction. SetDiameterGroup has already run on the line at this point.
                if (_docLine.production.type == wfTypeProduction.Assortment)
                {
                    // An unset quality class is detected by matching the display name of
                    // wfSort.NullValue, not by a null reference.
                    if (_docLine.production.use_sort && _docLine.sort.display_name == wfSort.NullValue.display_name)
                    {
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Вкажіть клас якості!", "Помилка!");
                        return;
                    }
                }

                if (_docLine.production.type == wfTypeProduction.Stack)
                {
                    if (_docLine.production.use_sort && _docLine.sort.display_name == wfSort.NullValue.display_name)
                    {
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Виберіть клас якості!", "Помилка!");
                        return;
                    }
                    // Width is in metres. Example: 0.2 for id 52 is rejected, 1.5 is accepted.
                    // Firewood (53) needs 1.1–4 m, and other stack ids have no width limit.
                    if (new int[] { 59, 52, 58 }.Contains(_docLine.production.id))
                    { // 59-МСК.Рий, 52-Рийка, 58-РийкаМСК
                        // Both bounds are inclusive, so 0.25 and 2 are accepted while 2.01 is
                        // rejected.
                        if (_docLine.width < 0.25M || _docLine.width > 2)
                        {
                            Resco.Controls.MessageBox.MessageBoxEx.Show("Ширина штабелю 0,25 м - 2 м.", "Помилка!");
                            return;
                        }
                    }
                    else if (new int[] { 53 }.Contains(_docLine.production.id))
                    { // 53-Дрова
                        if (_docLine.width < 1.1M || _docLine.width > 4)
                        {
                            Resco.Controls.MessageBox.MessageBoxEx.Show("Ширина штабелю 1,1 м - 4,0 м.", "Помилка!");
                            return;
                        }
                    }
                    // A zero volume, height or length means the stack dimensions were not entered.
                    if (_docLine.volume == 0 || _docLine.height == 0 || _docLine.length == 0)
                    {
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Увага, невiрно введенi данi по розмiрам штабеля!", "Помилка!");
                        return;
                    }
                    // A coefficient of exactly 1 is refused for stacks, and any other value
                    // passes.
                    if (_docLine.koef == 1)
                    {
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Коефіцієнт для штабеля не може бути рівним одиниці");
                        return;
                    }
                }


                // The tag is checked again on save, because a typed number may never have been
                // checked with Enter. The number is assigned only after it passes.
                if (_theDoc.type == wfTypeInvent.LabelExchange)
                {
                    //проверим правильность бирки.
                    if (CheckLabel())
                        ((wfNomenclature)uiPanel.DataContext).number = long.Parse(tb_Scan.Text);
                    else
                        return;
                }

                // In group mode, every line in the document that still had the product the form
                // opened with is switched to the new one. Each is marked changed and saved
                // immediately, before this form returns OK. Nothing happens if the product was not
                // changed.
                if (uiGroupChange.Checked)
                {
                    // The product the user picked on this form, applied to the matching lines
                    // below.
                    var changeablePro = ((wfNomenclature)uiPanel.DataContext).production;
                    // Comparison is by id, so reselecting the same product changes nothing.
                    if (_oldProduction.id != changeablePro.id)
                        _theDoc.nomenclature.Where(docLine => docLine.production_id == _oldProduction.id)
                            .ForEach(docLine =>
                            {
                                // The edited line itself matches only if its production_id still
                                // reflects the old product, which this code does not show.
                                docLine.production = changeablePro;
                                docLine.SetDiameterGroup();
                                docLine.changed = true;
                                docLine.Save();
                            });
                }

                // Set last, so the caller sees OK only when every check above passed.
                DialogResult = DialogResult.OK;
            }

            // Runs for both buttons. Cancel reaches it directly, and OK reaches it only after all
            // validation passed.
            Close();
        }

        /// <summary>
        /// Toggles the editable parts of the form when group mode is switched on or off.
        /// </summary>
        private void uiGroupChange_CheckedChanged(object sender, EventArgs eventArgs)
        {
            // режим группы
            var pAssortment = assortmentPanel;
            // The locals only shorten the chained assignment below.
            var pStack = stackPanel;
            var pTree = treePanel;
            // Group mode changes only the product, so the species and measurement panels are
            // locked while it is checked.
            pTree.Enabled = pStack.Enabled = pAssortment.Enabled = tb_Breed.Enabled = !uiGroupChange.Checked;
        }

        #endregion
    }
}
