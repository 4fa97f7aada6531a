/*
 * A form for entering or editing one nomenclature line of a tree-marking document: a breed picked
 * from a catalog, height and age bound to the line, and a label number typed or scanned. The
 * constructor either shows an existing line or calls CreateNewLine, which binds the grid panel to
 * a new line; theLine always refers to the object the controls edit. On save, an accounting
 * document first passes CheckLabel, then breed, height and age are checked. In add mode the saved
 * line is appended to the document and a fresh line is prepared from it, so entry continues
 * without closing the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Globalization;
using Resco.UIElements;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.Planting
{
    public class pmLineForm : DalvaTix.AppForestry.Systems.wfBaseForm
    {
        /// <summary>
        /// Set in tb_KeyDown and read by the KeyPress that follows the same key, to swallow
        /// characters that are not digits.
        /// </summary>
        private bool nonNumberEntered = false;

        private pmTreeMarking theDoc = null;
        /// <summary>
        /// The line currently bound to uiGridPanel1; in add mode it is replaced after each
        /// successful save.
        /// </summary>
        private pmTreeMarkingNomenclature theLine = null;

        /// <summary>
        /// True when an existing line was passed in; decides whether save closes the form or starts
        /// another line.
        /// </summary>
        private bool isEdit = false;
        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private wfUIButton btnSave;
        private UILabel l_Total;
        private UIGridPanel uiGridPanel1;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UILabel uiLabel3;
        private UILabel uiLabel4;
        private UILabel uiLabel5;
        private UILabel l_Latina;
        private UITextBox tb_Breed;
        private UITextBox tb_Height;
        private UITextBox tb_Age;
        private UITextBox tb_Label;
        private System.ComponentModel.IContainer components = null;

        public pmLineForm(pmTreeMarking doc, pmTreeMarkingNomenclature line)
        {
            this.InitializeComponent();

            theDoc = doc;
            isEdit = line != null;

            switch (doc.type)
            {
                case pmMarkingType.Accounting:
                    this.uiCaption.Text = "ОБЛIК";
                    break;
                case pmMarkingType.ChangeParams:
                    this.uiCaption.Text = "ЗМIНА ПАРАМЕТРIВ";

                    // Save runs CheckLabel only for Accounting, so in this mode the existing
                    // label_id is kept as is.
                    tb_Label.ReadOnly = true;
                    break;
            }

            if (isEdit)
            {
                theLine = line;

                l_Total.Text = doc.nomenclature.Length.ToString();
                tb_Breed.Text = line.breed.name;
                l_Latina.Text = line.breed.lname;
                // D9 pads to nine digits, e.g. 1234 becomes "000001234".
                tb_Label.Text = line.label_id.ToString("D9");
                // Height and age reach the line through the text boxes' data bindings; breed and
                // label are filled in code.
                uiGridPanel1.DataContext = line;
            }
            else
            {
                CreateNewLine();
            }
        }

        /// <summary>
        /// From the constructor theLine is null, so the new line is blank; after a save theLine is
        /// the saved line and its breed, height, age and next label carry over.
        /// </summary>
        private void CreateNewLine()
        {
            l_Total.Text = theDoc.nomenclature.Length.ToString();

            // Max plus one rather than count plus one, so gaps do not cause duplicates: lines
            // numbered 1, 2, 5 give 6, and an empty array gives 1.
            var new_line = new pmTreeMarkingNomenclature { parent_id = theDoc.id, line_no = (theDoc.nomenclature.Length > 0 ? theDoc.nomenclature.Max(n => n.line_no) : 0) + 1 };

            if (theLine != null)
            {
                new_line.breed_id = theLine.breed_id;
                new_line.height = theLine.height;
                new_line.age = theLine.age;
                // The guess is previous label plus one, e.g. 40 gives "000000041"; it is only text
                // until CheckLabel accepts it.
                tb_Label.Text = (theLine.label_id + 1).ToString("D9");
            }

            uiGridPanel1.DataContext = new_line;

            // Зберегтимо посилання на строку номенклатури. В контролах байнінг вже є.
            theLine = new_line;
        }

        /// <summary>
        /// Rejects text that does not parse or is not positive, then a label held by another line
        /// of this document, lying in a used range on this device, or found in lines of other
        /// documents, and last a label outside every Planting free range. Each failure shows a
        /// message and returns false.
        /// </summary>
        private bool CheckLabel()
        {
            int new_number = 0;

            try
            {
                new_number = int.Parse(tb_Label.Text.Trim());
            }
            catch
            {
                MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
                return false;
            }

            if (new_number <= 0)
            {
                MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
                return false;
            }

            // Перевіряємо, чи немає в документі рядка з такою биркою.
            var line = theDoc.nomenclature.Where(n => n.label_id == new_number).FirstOrDefault();
            // line == theLine lets an edited line keep its own label. Ranges are inclusive on both
            // ends, so a range from 100 to 199 contains both 100 and 199.
            if (!((line == null || line == theLine)
                // і перевіряємо, чи цієї бирки нема в закінченому обліку
                && wfSystem.myPDA.used_labels.FirstOrDefault(ul => ul.label_from <= new_number && new_number <= ul.label_to) == null
                // і перевіряємо, чи цієї бирки нема в рядках інших документів
                && wfSqlManager.DataStore.Count<pmTreeMarkingNomenclature>(new OpenNETCF.ORM.FilterCondition[] {
                    new OpenNETCF.ORM.FilterCondition("label_id", new_number, OpenNETCF.ORM.FilterCondition.FilterOperator.Equals),
                    new OpenNETCF.ORM.FilterCondition("parent_id", theDoc.id, OpenNETCF.ORM.FilterCondition.FilterOperator.NotEqual) }) <= 0))
            {
                MessageBoxEx.Show(string.Format("Бирка за № {0:D9} вже використана.\r\nВідскануйте наступну бирку.", new_number), "ДОВІДКА");
                return false;
            }

            // Перевіряємо, чи бирка є у системі, зареєстрована для посадки і в реєстрі цього КПК.
            if (wfSystem.myPDA.free_labels.FirstOrDefault(fl => fl.label_type == wfLabelType.Planting && fl.label_from <= new_number && new_number <= fl.label_to) == null)
            {
                MessageBoxEx.Show(string.Format("Бирка за № {0:D9} не занесена в реєстр даного КПК.\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.", new_number), "Помилка!");
                return false;
            }
            
            // Written only after every check passes, so a rejected label leaves the previous
            // label_id in place.
            theLine.label_id = new_number;

            return true;
        }

        /// <summary>
        /// Runs on each scan while the form is active; the label is validated at once so the
        /// message appears at scan time, and save checks it again.
        /// </summary>
        public void BarcodeEventHandler()
        {
            tb_Label.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);

            this.CheckLabel();
        }

        /// <summary>
        /// Paired with Deactivate so that only the foreground form receives scans; ChangeParams
        /// documents never subscribe.
        /// </summary>
        private void pmLineForm_Activated(object sender, EventArgs e)
        {
            if (theDoc.type == pmMarkingType.Accounting)
            {
                wfScannerManager.Init();
                wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
            }
        }

        private void pmLineForm_Deactivate(object sender, EventArgs e)
        {
            if (theDoc.type == pmMarkingType.Accounting)
                wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        /// <summary>
        /// All three buttons share this handler and are told apart by Name, so those names must
        /// match the case labels.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
                case "btnOK":
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "btnSave":
                    // 1. Якщо облік, то контроль бирки
                    if (theDoc.type == pmMarkingType.Accounting && !CheckLabel()) return;
                    
                    // Checks run in order breed, height, age; the first failure shows its message
                    // and nothing is saved.
                    if (theLine.breed == null)
                    {
                        MessageBoxEx.Show("Виберіть породу!", "Помилка!");
                    }
                    else if (theLine.height <= 0)
                    {
                        MessageBoxEx.Show("Вкажіть висоту рослини!", "Помилка!");
                    }
                    else if (theLine.age <= 0)
                    {
                        MessageBoxEx.Show("Вкажіть вiк рослини!", "Помилка!");
                    }
                    else
                    {
                        theLine.Save();

                        // Коли член документа (а не документ) - кнопка "ОК". Інакше - кнопка "Зберегти".
                        if (isEdit)
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            // nomenclature is an array, so it is copied to a list, extended and
                            // replaced; CreateNewLine then counts it for l_Total and line_no.
                            var nomenclature = theDoc.nomenclature.ToList();
                            nomenclature.Add(theLine);
                            theDoc.nomenclature = nomenclature.ToArray();
                            
                            CreateNewLine();

                            System.Media.SystemSounds.Asterisk.Play();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The breed box opens the catalog dialog; other boxes select all their text so the next
        /// keystroke replaces it.
        /// </summary>
        private void tb_Click(object sender, UIMouseEventArgs e)
        {
            var tb = (UITextBox)sender;

            if (tb == tb_Breed)
            {
                var frm = new wfCatalogChoice(typeof(pmBreed), "ВИБIР ПОРОДИ");
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only a pmBreed result is taken; any other result leaves the line unchanged.
                    if (frm.Result is pmBreed)
                    {
                        theLine.breed = (pmBreed)frm.Result;
                        tb_Breed.Text = frm.Result.name;
                        l_Latina.Text = ((pmBreed)frm.Result).lname;
                    }
                }
            }
            else
            {
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        /// <summary>
        /// Enter in the label box validates the label and returns before any flag is raised.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;

            if ((UITextBox)sender == tb_Label && e.KeyCode == Keys.Enter)
            {
                CheckLabel();
                return;
            }

            // Flags every key except top-row digits, numpad digits and Backspace.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                && e.KeyCode != Keys.Back)
            {
                nonNumberEntered = true;
            }

            // KeyData carries modifier bits, so Shift with a top-row digit, which types a symbol,
            // is flagged too.
            if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                nonNumberEntered = (((int)e.KeyData) & (int)Keys.Shift) > 0;
        }

        /// <summary>
        /// Flagged characters never reach the box. In height and age, '#', ',' or '.' inserts the
        /// culture's decimal separator at the caret, only if the text has none yet.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
            {
                e.Handled = true;

                var tb = (UITextBox)sender;

                if (tb == tb_Height || tb == tb_Age)
                {
                    var sep_mark = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                    if ((e.KeyChar == '#' || e.KeyChar == ',' || e.KeyChar == '.') && !tb.Text.Contains(sep_mark))
                    {
                        tb.Text = tb.Text.Insert(tb.SelectionStart, sep_mark);
                        // Moves the caret past the inserted separator so typing continues after
                        // it.
                        tb.SelectionStart += sep_mark.Length;
                    }
                }
            }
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
        /// tb_Breed and tb_Label have no data binding, so their values are set in code; tb_Breed
        /// also has no key handlers, leaving catalog choice as its only input.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnSave = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.l_Total = new Resco.UIElements.UILabel();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.uiLabel3 = new Resco.UIElements.UILabel();
            this.uiLabel4 = new Resco.UIElements.UILabel();
            this.uiLabel5 = new Resco.UIElements.UILabel();
            this.l_Latina = new Resco.UIElements.UILabel();
            this.tb_Breed = new Resco.UIElements.UITextBox();
            this.tb_Height = new Resco.UIElements.UITextBox();
            this.tb_Age = new Resco.UIElements.UITextBox();
            this.tb_Label = new Resco.UIElements.UITextBox();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.btnSave);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.l_Total);
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 204, 272, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Black;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 110, 274, 0, 0, 100, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Зберегти";
            this.btnSave.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // l_Total
            // 
            this.l_Total.AutoSize = false;
            this.l_Total.BorderThickness = 1;
            this.l_Total.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.l_Total.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, -1, 0, 0, 240, 20);
            this.l_Total.Name = "l_Total";
            this.l_Total.Text = "0";
            this.l_Total.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.l_Total.TextFormat = "Облiковано {0}";
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(5);
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 0, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel4, 0, 3);
            this.uiGridPanel1.Children.Add(this.uiLabel5, 0, 4);
            this.uiGridPanel1.Children.Add(this.l_Latina, 1, 1);
            this.uiGridPanel1.Children.Add(this.tb_Breed, 1, 0);
            this.uiGridPanel1.Children.Add(this.tb_Height, 1, 2);
            this.uiGridPanel1.Children.Add(this.tb_Age, 1, 3);
            this.uiGridPanel1.Children.Add(this.tb_Label, 1, 4);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(30D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(70D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 19, 0, 0, 240, 209);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.TabIndex = 1;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 31);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Порода";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 31);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "Латинь";
            this.uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = false;
            this.uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 31);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 2;
            this.uiLabel3.Text = "h, м";
            this.uiLabel3.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = false;
            this.uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 31);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.Text = "Вiк";
            this.uiLabel4.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = false;
            this.uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 31);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.TabIndex = 4;
            this.uiLabel5.Text = "Бирка";
            this.uiLabel5.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // l_Latina
            // 
            this.l_Latina.AutoSize = false;
            this.l_Latina.BackColor = System.Drawing.Color.DimGray;
            this.l_Latina.ForeColor = System.Drawing.Color.White;
            this.l_Latina.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 158, 31);
            this.l_Latina.Name = "l_Latina";
            this.l_Latina.TabIndex = 5;
            this.l_Latina.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // tb_Breed
            // 
            this.tb_Breed.BackColor = System.Drawing.Color.Black;
            this.tb_Breed.CaretColor = System.Drawing.Color.White;
            this.tb_Breed.ForeColor = System.Drawing.Color.White;
            this.tb_Breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 158, 31);
            this.tb_Breed.Name = "tb_Breed";
            this.tb_Breed.TabIndex = 6;
            this.tb_Breed.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Height
            // 
            this.tb_Height.BackColor = System.Drawing.Color.Black;
            this.tb_Height.CaretColor = System.Drawing.Color.White;
            this.tb_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Height.ForeColor = System.Drawing.Color.White;
            this.tb_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 60, 31);
            this.tb_Height.Name = "tb_Height";
            this.tb_Height.TabIndex = 7;
            this.tb_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Height.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Age
            // 
            this.tb_Age.BackColor = System.Drawing.Color.Black;
            this.tb_Age.CaretColor = System.Drawing.Color.White;
            this.tb_Age.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "age", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Age.ForeColor = System.Drawing.Color.White;
            this.tb_Age.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 60, 31);
            this.tb_Age.Name = "tb_Age";
            this.tb_Age.TabIndex = 8;
            this.tb_Age.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Age.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Age.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Label
            // 
            this.tb_Label.BackColor = System.Drawing.Color.Black;
            this.tb_Label.CaretColor = System.Drawing.Color.White;
            this.tb_Label.ForeColor = System.Drawing.Color.White;
            this.tb_Label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 158, 31);
            this.tb_Label.Name = "tb_Label";
            this.tb_Label.TabIndex = 9;
            this.tb_Label.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Label.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Label.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // pmLineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "pmLineForm";
            this.Deactivate += new System.EventHandler(this.pmLineForm_Deactivate);
            this.Activated += new System.EventHandler(this.pmLineForm_Activated);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
