/*
 * A data-entry form for one line of a tree-marking document: label number, breed, diameter,
 * quality and height class. The constructor either binds an existing line or calls CreateNewLine,
 * which builds a fresh line. The panel's DataContext is the form itself, so the bound text boxes
 * go through the breed, diameter, quality and height_class properties into docLine. A label number
 * arrives from the scanner while the form is active, or is typed and confirmed with Enter, and
 * CheckLabel validates it before writing it into docLine. Save checks every field, saves the line,
 * and then either closes (edit mode) or appends the line to the document and starts the next line
 * pre-filled from it.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using System.Linq;
using System.Media;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Appraiser
{
    public class aprTMLineForm : wfBaseForm
    {
        private System.ComponentModel.IContainer components = null;

        private Resco.UIElements.UILabel l_total;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel uiLabel3;
        private Resco.UIElements.UILabel uiLabel4;
        private Resco.UIElements.UILabel uiLabel5;
        private Resco.UIElements.UITextBox tb_breed;
        private Resco.UIElements.UITextBox tb_diameter;
        private Resco.UIElements.UITextBox tb_quality;
        private Resco.UIElements.UITextBox tb_height_class;
        private Resco.UIElements.UITextBox tb_number;
        private Resco.UIElements.UILabel uiLabel6;
        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private wfUIButton btnSave;

        /// <summary>
        /// The document whose labels array supplies the count shown, the duplicate-label check and
        /// the next line_no.
        /// </summary>
        private aprTreeMarking theDoc = null;
        /// <summary>
        /// The line being edited or built; every bound property and picker writes into it.
        /// </summary>
        private aprTreeMarkingTable docLine = null;
        /// <summary>
        /// Decides whether Save closes the form or appends the line and continues with a new one.
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// Set by tb_KeyDown and read by tb_KeyPress, which runs after it for the same key, to
        /// swallow rejected characters.
        /// </summary>
        private bool nonNumberEntered = false;

        /// <summary>
        /// With line null, docLine is still null when CreateNewLine runs, so its defaults apply:
        /// breed_id -1, diameter 0, height_class_id -1, quality 1, and tb_number stays empty.
        /// </summary>
        public aprTMLineForm(aprTreeMarking doc, aprTreeMarkingTable line)
        {
            InitializeComponent();

            theDoc = doc;
            isEdit = line != null;

            if (isEdit)
            {
                docLine = line;
                // Pads to nine digits, e.g. 1234 becomes "000001234".
                tb_number.Text = line.label_id.ToString("D9");
                l_total.Text = string.Format("Прийнято {0} шт.", theDoc.labels.Length);

                // Set after docLine is assigned so the bindings read the existing line's values.
                uiPanel.DataContext = this;
            }
            else
                CreateNewLine();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            l_total = new Resco.UIElements.UILabel();
            uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            uiLabel1 = new Resco.UIElements.UILabel();
            uiLabel2 = new Resco.UIElements.UILabel();
            uiLabel3 = new Resco.UIElements.UILabel();
            uiLabel4 = new Resco.UIElements.UILabel();
            uiLabel5 = new Resco.UIElements.UILabel();
            tb_breed = new Resco.UIElements.UITextBox();
            tb_diameter = new Resco.UIElements.UITextBox();
            tb_quality = new Resco.UIElements.UITextBox();
            tb_height_class = new Resco.UIElements.UITextBox();
            tb_number = new Resco.UIElements.UITextBox();
            uiLabel6 = new Resco.UIElements.UILabel();
            btnCancel = new wfUIButton();
            btnOK = new wfUIButton();
            btnSave = new wfUIButton();
            uiMainPanelControl.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            uiMainPanelControl.Children.Add(btnCancel);
            uiMainPanelControl.Children.Add(btnOK);
            uiMainPanelControl.Children.Add(btnSave);
            uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            uiCaption.Text = "ОБЛIК ДЕРЕВ";
            // 
            // uiPanel
            // 
            uiPanel.Children.Add(l_total);
            uiPanel.Children.Add(uiGridPanel1);
            uiPanel.Children.Add(tb_number);
            uiPanel.Children.Add(uiLabel6);
            uiPanel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            // 
            // l_total
            // 
            l_total.AutoSize = false;
            l_total.BorderThickness = 1;
            l_total.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            l_total.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, -1, 0, 0, 240, 17);
            l_total.Name = "l_total";
            l_total.Text = "Прийнято ___ шт.";
            l_total.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiGridPanel1
            // 
            uiGridPanel1.Children.Add(uiLabel1, 0, 0);
            uiGridPanel1.Children.Add(uiLabel2, 0, 1);
            uiGridPanel1.Children.Add(uiLabel3, 2, 1);
            uiGridPanel1.Children.Add(uiLabel4, 0, 2);
            uiGridPanel1.Children.Add(uiLabel5, 0, 3);
            uiGridPanel1.Children.Add(tb_breed, 1, 0);
            uiGridPanel1.Children.Add(tb_diameter, 1, 1);
            uiGridPanel1.Children.Add(tb_quality, 1, 2);
            uiGridPanel1.Children.Add(tb_height_class, 1, 3);
            uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(30D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(60D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(10D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 16, 0, 0, 240, 165);
            uiGridPanel1.Name = "uiGridPanel1";
            uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            uiGridPanel1.TabIndex = 1;
            // 
            // uiLabel1
            // 
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 52, 17);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Порода";
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = false;
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 72, 41);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "Ступiнь\r\nтовщини\r\n1.3 м";
            uiLabel2.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel3
            // 
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 17);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 2;
            uiLabel3.Text = "см";
            // 
            // uiLabel4
            // 
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 44, 17);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 3;
            uiLabel4.Text = "Якiсть";
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = false;
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 72, 41);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 4;
            uiLabel5.Text = "Розряд\r\nвисот";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // tb_breed
            // 
            tb_breed.BackColor = System.Drawing.Color.Black;
            tb_breed.CaretWidth = 0;
            tb_breed.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "breed", DataSourceUpdateMode.OnPropertyChanged, false));
            tb_breed.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            tb_breed.ForeColor = System.Drawing.Color.White;
            tb_breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 2, 0, 2, 144, 37);
            tb_breed.Name = "tb_breed";
            tb_breed.ReadOnly = true;
            tb_breed.TabIndex = 5;
            tb_breed.Click += new Resco.UIElements.UIMouseEventHandler(tb_Click);
            // 
            // tb_diameter
            // 
            tb_diameter.BackColor = System.Drawing.Color.Black;
            tb_diameter.CaretColor = System.Drawing.Color.White;
            tb_diameter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "diameter", DataSourceUpdateMode.OnPropertyChanged, false));
            tb_diameter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            tb_diameter.ForeColor = System.Drawing.Color.White;
            tb_diameter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 2, 0, 2, 144, 37);
            tb_diameter.Name = "tb_diameter";
            tb_diameter.TabIndex = 6;
            tb_diameter.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            tb_diameter.KeyDown += new KeyEventHandler(tb_KeyDown);
            tb_diameter.Click += new Resco.UIElements.UIMouseEventHandler(tb_Click);
            // 
            // tb_quality
            // 
            tb_quality.BackColor = System.Drawing.Color.Black;
            tb_quality.CaretWidth = 0;
            tb_quality.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "quality", DataSourceUpdateMode.OnPropertyChanged, false));
            tb_quality.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            tb_quality.ForeColor = System.Drawing.Color.White;
            tb_quality.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 2, 0, 2, 144, 37);
            tb_quality.Name = "tb_quality";
            tb_quality.ReadOnly = true;
            tb_quality.TabIndex = 7;
            tb_quality.Click += new Resco.UIElements.UIMouseEventHandler(tb_Click);
            // 
            // tb_height_class
            // 
            tb_height_class.BackColor = System.Drawing.Color.Black;
            tb_height_class.CaretWidth = 0;
            tb_height_class.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height_class", DataSourceUpdateMode.OnPropertyChanged, false));
            tb_height_class.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            tb_height_class.ForeColor = System.Drawing.Color.White;
            tb_height_class.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 2, 0, 2, 144, 37);
            tb_height_class.Name = "tb_height_class";
            tb_height_class.ReadOnly = true;
            tb_height_class.TabIndex = 8;
            tb_height_class.Click += new Resco.UIElements.UIMouseEventHandler(tb_Click);
            // 
            // tb_number
            // 
            tb_number.BackColor = System.Drawing.Color.Black;
            tb_number.CaretColor = System.Drawing.Color.White;
            tb_number.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            tb_number.ForeColor = System.Drawing.Color.White;
            tb_number.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 30, 191, 10, 5, 158, 30);
            tb_number.Name = "tb_number";
            tb_number.TabIndex = 2;
            tb_number.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            tb_number.KeyDown += new KeyEventHandler(tb_KeyDown);
            tb_number.Click += new Resco.UIElements.UIMouseEventHandler(tb_Click);
            // 
            // uiLabel6
            // 
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 7, 0, 0, 9, 60, 23);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.TabIndex = 3;
            uiLabel6.Text = "Бирка";
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Black;
            btnCancel.Image = (System.Drawing.Image)wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            btnCancel.Name = "btnCancel";
            btnCancel.TabIndex = 2;
            btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.Black;
            btnOK.Image = (System.Drawing.Image)wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 205, 280, 0, 0, 60, 40);
            btnOK.Name = "btnOK";
            btnOK.TabIndex = 3;
            btnOK.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.Black;
            btnSave.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 109, 275, 0, 0, 100, 40);
            btnSave.Name = "btnSave";
            btnSave.TabIndex = 4;
            btnSave.Text = "Зберегти";
            btnSave.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // aprTMLineForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(240, 294);
            Name = "aprTMLineForm";
            Deactivate += new EventHandler(aprTMLineForm_Deactivate);
            Activated += new EventHandler(aprTMLineForm_Activated);
            uiMainPanelControl.ResumeElementLayout(false);
            ResumeLayout(false);
        }

        #region Функции для создание новой строки

        public string breed
        {
            get { return docLine.breed != null ? docLine.breed.name : ""; }
        }

        public string diameter
        {
            // Bound with OnPropertyChanged, so the setter runs as the user types; text that
            // decimal.Parse rejects, including an empty box, stores 0, which Save then refuses.
            get { return docLine != null ? docLine.diameter.ToString() : ""; }
            set
            {
                if (docLine != null)
                {
                    try
                    {
                        docLine.diameter = decimal.Parse(value);
                    }
                    catch
                    {
                        docLine.diameter = 0;
                    }
                }
            }
        }

        public string quality
        {
            get { return docLine.quality_name; }
        }

        public string height_class
        {
            get { return docLine.height_class != null ? docLine.height_class.name : ""; }
        }

        /// <summary>
        /// Inside the object initializer docLine still refers to the previous line, so breed,
        /// diameter, height class and quality carry over from the line just saved. label_id starts
        /// at 0 and is set only by a successful CheckLabel. Example: after saving label 41,
        /// tb_number shows "000000042", and line_no becomes the highest existing line_no plus one,
        /// or 1 for an empty document.
        /// </summary>
        private void CreateNewLine()
        {
            if (docLine != null)
                tb_number.Text = (docLine.label_id + 1).ToString("D9");

            docLine = new aprTreeMarkingTable()
            {
                breed_id = docLine != null ? docLine.breed_id : -1,
                diameter = docLine != null ? docLine.diameter : 0,
                height_class_id = docLine != null ? docLine.height_class_id : -1,
                label_id = 0,
                line_no = theDoc.labels.Length <= 0 ? 1 : theDoc.labels.Max(l => l.line_no) + 1,
                parent_id = theDoc.id,
                quality = (aprQuality)(docLine != null ? (int)docLine.quality : 1)
            };

            l_total.Text = string.Format("Прийнято {0} шт.", theDoc.labels.Length);

            // Resetting and reassigning the context makes the bindings re-read from the new
            // docLine instead of the old object.
            uiPanel.ResetDataContext();
            uiPanel.DataContext = this;
        }
        #endregion

        #region Обработчики событий

        /// <summary>
        /// The barcode handler is attached on each activation and detached on deactivation, so a
        /// form that is no longer active stops receiving scans.
        /// </summary>
        private void aprTMLineForm_Activated(object sender, EventArgs e)
        {
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += wfScannerManager_OnGotBarcodeEvent;
        }

        private void aprTMLineForm_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= wfScannerManager_OnGotBarcodeEvent;
        }

        private void wfScannerManager_OnGotBarcodeEvent()
        {
            tb_number.Text = wfScannerManager.LastBarcode;

            // Вибрация сканера
            wfDeviceManager.Vibrate(500);

            // Lets the text box repaint with the scanned value before CheckLabel can open a
            // message box.
            Application.DoEvents();
            CheckLabel();
        }

        /// <summary>
        /// Returns true and writes label_id only when every check passes. The scanner and Enter
        /// paths ignore the result, and only Save acts on it.
        /// </summary>
        private bool CheckLabel()
        {
            int new_number = 0;
            try
            {
                new_number = int.Parse(tb_number.Text.Trim());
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

            // A match that is the same object as docLine is allowed, so an edited line can keep
            // its own label.
            var l = theDoc.labels.Where(x => x.label_id == new_number).FirstOrDefault();

            if ((l != null && !ReferenceEquals(l, docLine)) || !aprLabelRegistry.CheckLabel(new_number))
            {
                MessageBoxEx.Show(string.Format("Бирка за № {0:D9} вже використана.\nВідскануйте наступну бирку.", new_number), "Помилка!");
                return false;
            }

            if (!aprLabelAssignment.CheckLabel(new_number))
            {
                MessageBoxEx.Show(string.Format("Бирка за № {0:D9} не занесена в реєстр даного КПК.\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.", new_number), "Помилка!");
                return false;
            }

            docLine.label_id = new_number;

            return true;
        }

        /// <summary>
        /// Dispatches on the element's Name. Picker results are applied only when the dialog
        /// returns OK, and for breed and height class only when a result was chosen. The text is
        /// set directly because these bound properties have no setters.
        /// </summary>
        private void tb_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var tb = (Resco.UIElements.UITextBox)sender;

            if (tb.Name == "tb_breed")
            {
                var f = new wfBreed_Choice();

                if (f.ShowDialog() == DialogResult.OK && f.Result != null)
                {
                    docLine.breed_id = f.Result.id;
                    tb_breed.Text = f.Result.name;
                }

                f.Dispose();
            }
            else if (tb.Name == "tb_height_class")
            {
                var f = new wfCatalogChoice(typeof(wfHeightClass), "РОЗРЯД ВИСОТ");

                if (f.ShowDialog() == DialogResult.OK && f.Result != null)
                {
                    docLine.height_class_id = f.Result.id;
                    tb_height_class.Text = f.Result.name;
                }

                f.Dispose();
            }
            else if (tb.Name == "tb_quality")
            {
                var f = new aprQualityChoice();

                if (f.ShowDialog() == DialogResult.OK)
                {
                    docLine.quality = f.Result;
                    tb_quality.Text = docLine.quality_name;
                }

                f.Dispose();
            }
            else
            {
                // For the diameter and number boxes, the whole text is selected so the next input
                // replaces it.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        /// <summary>
        /// Lets through digits without Shift, numpad digits and Backspace; every other key marks
        /// its character for rejection. Enter also triggers label validation in both the diameter
        /// and number boxes.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;

            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
                CheckLabel();
            else if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        nonNumberEntered = true;
                    }
                }
            }
            else
                nonNumberEntered = (e.Modifiers & Keys.Shift) > 0;
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled = true stops the character from being inserted.
            e.Handled = nonNumberEntered;
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Cancel and OK only close the form with their result and save nothing.
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case "btnOK":
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                case "btnSave":
                    // Checks run in a fixed order and stop at the first failure; for example, a
                    // diameter of 24 passes the positive check but fails the 28 cm minimum.
                    if (docLine.breed == null)
                    {
                        MessageBoxEx.Show("Виберiть породу!");
                        return;
                    }

                    if (docLine.diameter <= 0)
                    {
                        MessageBoxEx.Show("Вкажiть ступiнь товщини!");
                        return;
                    }

                    if (docLine.diameter < 28)
                    {
                        MessageBoxEx.Show("Ступiнь товщини не може бути менше 28 см!");
                        return;
                    }

                    if (docLine.height_class == null)
                    {
                        MessageBoxEx.Show("Виберiть розряд висот!");
                        return;
                    }

                    if (!CheckLabel())
                    {
                        break;
                    }

                    docLine.Save();

                    if (isEdit)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // The labels array is replaced rather than changed in place, so the next
                        // CreateNewLine counts the new line and numbers the following one after
                        // it.
                        var l = theDoc.labels.ToList();
                        l.Add(docLine);
                        theDoc.labels = l.ToArray();

                        CreateNewLine();
                        SystemSounds.Asterisk.Play();
                    }
                    break;
            }
        }
        #endregion
    }
}
