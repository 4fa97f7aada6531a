/*
 * One acceptance line: the tag is scanned or typed, breed and production are picked, and the
 * measurements go into the panel of the production type (assortment, stack or whip), which also
 * computes the volume. A new line is saved with "Зберегти" and the form stays open for the next
 * tag with the same measurements; the forward arrow closes with OK. An edited line is changed on a
 * copy and written back only when it is saved.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfAcceptLineForm : wfBaseForm
    {
        /// <summary>
        /// The document the lines belong to. Its nomenclature array supplies the next line number,
        /// the duplicate-tag check and the accepted count, and SaveLine appends new lines to it.
        /// </summary>
        private readonly wfAccept _theDoc;
        /// <summary>
        /// Decides which of the three measurement panels is added, bound and asked to recalculate,
        /// and which checks CheckLine applies; it is fixed for the life of the form.
        /// </summary>
        private readonly wfTypeProduction _typeProd;

        /// <summary>
        /// The line of the document being edited; null for new lines.
        /// </summary>
        private readonly wfAcceptNomenclature _line;

        /// <summary>
        /// The line on the screen: a new line, or a copy of the edited one.
        /// </summary>
        private wfAcceptNomenclature _docLine;

        /// <summary>
        /// Both public constructors chain here, so the designer controls exist before SetPanel,
        /// CreateNewLine or ShowLine touch them.
        /// </summary>
        private wfAcceptLineForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// New lines of the given production type.
        /// </summary>
        public wfAcceptLineForm(wfAccept doc, wfTypeProduction type) : this()
        {
            _theDoc = doc;
            _typeProd = type;
            // SetPanel must run before the first ShowLine, so the panel that ShowLine binds is
            // already a child of uiPanel.
            SetPanel();
            CreateNewLine();
        }

        /// <summary>
        /// Edits an existing line; its production type decides the panel.
        /// </summary>
        public wfAcceptLineForm(wfAccept doc, wfAcceptNomenclature line) : this()
        {
            _theDoc = doc;
            _line = line;
            // An edited line with no production opens with the assortment panel.
            _typeProd = line.production != null ? line.production.type : wfTypeProduction.Assortment;
            // Edits go into a separate instance. Cancelling therefore leaves the document's line
            // as it was, and SaveLine copies back only after every check passes.
            _docLine = new wfAcceptNomenclature();
            CopyLine(line, _docLine);
            SetPanel();
            tb_Scan.Text = line.str_number;
            // While editing, saving closes the form with OK, so the forward arrow is hidden.
            btnOK.Visible = false;
            ShowLine();
        }

        #region Рядок

        /// <summary>
        /// Only these fields are carried over, both when an edit is written back and when a new
        /// line inherits the previous one. A field added to the nomenclature line must be listed
        /// here too, or it is lost on both paths.
        /// </summary>
        private static void CopyLine(wfNomenclature src, wfNomenclature dst)
        {
            dst.parent_id = src.parent_id;
            dst.line_no = src.line_no;
            dst.registry_id = src.registry_id;
            dst.number = src.number;
            dst.reg_datetime = src.reg_datetime;
            dst.scan_time = src.scan_time;
            dst.status = src.status;
            dst.IsBatchAccept = src.IsBatchAccept;
            dst.breed_id = src.breed_id;
            dst.production_id = src.production_id;
            dst.sort_id = src.sort_id;
            dst.diameter = src.diameter;
            dst.diameter_group_id = src.diameter_group_id;
            dst.length = src.length;
            dst.height = src.height;
            dst.width = src.width;
            dst.koef = src.koef;
            dst.volume = src.volume;
            dst.stack_volume = src.stack_volume;
            dst.height_class_id = src.height_class_id;
        }

        /// <summary>
        /// The next line copies breed, production and measurements of the one just saved, so a run
        /// of similar logs needs only a new tag; the tag is suggested as the previous one plus one.
        /// </summary>
        private void CreateNewLine()
        {
            int lineNo = _theDoc.nomenclature.Length > 0 ? _theDoc.nomenclature.Max(n => n.line_no) : 0;
            var line = new wfAcceptNomenclature();
            // _docLine is null only on the first call from the constructor. After a save it still
            // holds the line just stored, whose values seed the next one.
            if (_docLine != null)
            {
                CopyLine(_docLine, line);
                // The suggested tag is the previous number plus one, padded to nine digits, so 41
                // becomes "000000042". It only sits in the text box: number is reset to 0 below
                // and is set only when CheckLabel accepts the text.
                tb_Scan.Text = (_docLine.number + 1).ToString("D9");
            }
            else
            {
                // Whips have one production, which is filled in and locked.
                if (_typeProd == wfTypeProduction.Whip)
                {
                    // The first production of the whip type is taken. If none exists, production
                    // stays empty and the production box stays enabled.
                    var xProd = wfSqlManager.DataStore.Select<wfProduction>("type", _typeProd).FirstOrDefault();
                    if (xProd != null)
                    {
                        line.production = xProd;
                        // With the box disabled, Enter on the breed box jumps straight to the
                        // panel (see tb_KeyDown).
                        tb_Production.Enabled = false;
                    }
                }
            }
            // Each line gets a fresh registry id, even when its other values were copied from the
            // previous line.
            line.registry_id = Guid.NewGuid();
            line.parent_id = _theDoc.id;
            // This overrides the line_no copied from the previous line.
            line.line_no = lineNo + 1;
            line.number = 0;
            line.status = wfProductionStatus.Standart;
            line.reg_datetime = new DateTime(1900, 1, 1);
            // This is refreshed again in SaveLine, so the stored time is the moment of saving.
            line.scan_time = DateTime.Now;
            _docLine = line;
            ShowLine();
        }

        private void ShowLine()
        {
            // Only lines with Standart status are counted and summed. Three such lines of 0.2,
            // 0.35 and 0.1 give a count of 3 and a volume shown with three decimals as 0.650.
            var std = _theDoc.nomenclature.Where(n => n.status == wfProductionStatus.Standart).ToArray();
            l_Count.Text = string.Format("Прийнято {0} шт., V={1:0.000} куб.м", std.Length, std.Sum(n => n.volume));
            wfBreed breed = _docLine.breed;
            wfProduction production = _docLine.production;
            tb_Breed.Text = breed != null ? breed.name : "";
            tb_Production.Text = production != null ? production.name : "";

            // The panel is rebound so its boxes read the new line.
            uiPanel.DataContext = _docLine;
            // Only the panel matching _typeProd is bound, which is the same one SetPanel added.
            switch (_typeProd)
            {
                case wfTypeProduction.Stack:
                    stackPanel.DataContext = _docLine;
                    stackPanel.Refresh();
                    if (production != null)
                    {
                        stackPanel.SetSort(production.use_sort);
                        // Рийка and МСК are measured in hundredths of a metre, other stacks in tenths.
                        stackPanel.ChangeProduction(!(new int[] { 59, 52, 58 }).Contains(production.id));
                    }
                    break;
                case wfTypeProduction.Whip:
                    treePanel.DataContext = _docLine;
                    treePanel.Refresh();
                    break;
                default:
                    assortmentPanel.DataContext = _docLine;
                    assortmentPanel.Refresh();
                    if (production != null) assortmentPanel.SetSort(production.use_sort);
                    break;
            }
        }

        /// <summary>
        /// Exactly one panel is added, so this must run only once per form. Its GiveAwayFocus is
        /// wired to TakeFocus so the panel can hand focus back to the tag box, and the caption set
        /// by the designer is replaced.
        /// </summary>
        private void SetPanel()
        {
            switch (_typeProd)
            {
                case wfTypeProduction.Stack:
                    uiPanel.Children.Add(stackPanel);
                    stackPanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "ШТАБЕЛЬ";
                    break;
                case wfTypeProduction.Whip:
                    uiPanel.Children.Add(treePanel);
                    treePanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "ХЛИСТИ";
                    break;
                default:
                    uiPanel.Children.Add(assortmentPanel);
                    assortmentPanel.GiveAwayFocus = TakeFocus;
                    uiCaption.Text = "СОРТИМЕНТИ";
                    break;
            }
        }

        /// <summary>
        /// Nothing is recalculated until both production and breed are chosen. The stack panel
        /// recalculates through Refresh; the assortment handler is called with a null sender and
        /// empty args.
        /// </summary>
        private void RecalcVolume()
        {
            if (_docLine.production == null || _docLine.breed == null) return;
            switch (_typeProd)
            {
                case wfTypeProduction.Stack: stackPanel.Refresh(); break;
                case wfTypeProduction.Whip: treePanel.RecalcVolume(); break;
                default: assortmentPanel.RecalcVolume(null, EventArgs.Empty); break;
            }
        }

        /// <summary>
        /// Selecting the whole tag means the next scan or keystroke replaces the old number instead
        /// of appending to it.
        /// </summary>
        public void TakeFocus()
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
            tb_Scan.Focus();
        }

        #endregion

        #region Перевiрки

        /// <summary>
        /// Empty or non-numeric text, or a number too large for long, makes long.Parse throw and is
        /// reported like a missing tag. Zero and negatives are rejected the same way.
        /// </summary>
        private bool CheckLabel()
        {
            long newNumber;
            try
            {
                newNumber = long.Parse(tb_Scan.Text.Trim());
            }
            catch
            {
                MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
                return false;
            }
            if (newNumber <= 0)
            {
                MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
                return false;
            }

            string msg = null;
            // A match that is the edited line itself, by reference, is not a duplicate.
            var fnd = _theDoc.nomenclature.FirstOrDefault(n => n.number == newNumber);
            // The edited line keeps its own tag without counting as a duplicate.
            if (fnd != null && !ReferenceEquals(fnd, _line))
                msg = " вже використана.\r\nВідскануйте наступну бирку.";
            else if ((_line == null || _line.number != newNumber) && !wfLabelRegistry.CheckLabel(newNumber))
                msg = " вже використана.\r\nВідскануйте наступну бирку.";
            else if ((_line == null || _line.number != newNumber) && !wfLabelAssignment.CheckLabel(newNumber))
                msg = " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.";

            // Only the first failing check produces a message. _docLine.number is assigned only
            // when all of them pass, so a rejected tag never reaches the line.
            if (msg != null)
            {
                MessageBoxEx.Show("Бирка за № " + newNumber.ToString("D9") + msg, "ДОВІДКА");
                return false;
            }
            _docLine.number = newNumber;
            return true;
        }

        /// <summary>
        /// Checks run in screen order and stop at the first failure.
        /// </summary>
        private bool CheckLine()
        {
            // Checks run in order: production, breed, volume recalculation, the type-specific
            // rules, positive volume, and the tag last. The tag is therefore written to the line
            // only when everything else is valid.
            wfProduction production = _docLine.production;
            if (production == null)
            {
                MessageBoxEx.Show("Виберіть тип продукції!", "Помилка!");
                return false;
            }
            if (_docLine.breed == null)
            {
                MessageBoxEx.Show("Виберіть породу!", "Помилка!");
                return false;
            }
            RecalcVolume();
            switch (_typeProd)
            {
                case wfTypeProduction.Stack:
                    // An unset quality class is recognised by its display name equalling that of
                    // wfSort.NullValue.
                    if (production.use_sort && _docLine.sort.display_name == wfSort.NullValue.display_name)
                    {
                        MessageBoxEx.Show("Виберіть клас якості!", "Помилка!");
                        return false;
                    }
                    // Same ids as in ShowLine. Both bounds are inclusive: a width of 2.5 fails for
                    // id 52 but would pass the 1.1–4 range of id 53.
                    if (new int[] { 59, 52, 58 }.Contains(production.id) && (_docLine.width < 0.25M || _docLine.width > 2))
                    {
                        MessageBoxEx.Show("Ширина штабелю 0,25 м - 2 м.", "Помилка!");
                        return false;
                    }
                    if (production.id == 53 && (_docLine.width < 1.1M || _docLine.width > 4))
                    {
                        MessageBoxEx.Show("Ширина штабелю 1,1 м - 4,0 м.", "Помилка!");
                        return false;
                    }
                    if (_docLine.volume == 0 || _docLine.height == 0 || _docLine.length == 0)
                    {
                        MessageBoxEx.Show("Увага, невiрно введенi данi по розмiрам штабеля!", "Помилка!");
                        return false;
                    }
                    // A coefficient of exactly 1 is rejected for stacks.
                    if (_docLine.koef == 1)
                    {
                        MessageBoxEx.Show("Коефіцієнт для штабеля не може бути рівним одиниці");
                        return false;
                    }
                    break;
                case wfTypeProduction.Whip:
                    if (_docLine.height_class == null)
                    {
                        MessageBoxEx.Show("Виберiть розряд висот!", "Помилка!");
                        return false;
                    }
                    if (_docLine.diameter <= 0)
                    {
                        MessageBoxEx.Show("Вкажiть дiаметр!", "Помилка!");
                        return false;
                    }
                    break;
                default:
                    if (production.use_sort && _docLine.sort.display_name == wfSort.NullValue.display_name)
                    {
                        MessageBoxEx.Show("Вкажіть клас якості!", "Помилка!");
                        return false;
                    }
                    if (_docLine.length <= 0)
                    {
                        MessageBoxEx.Show("Введіть довжину", "Помилка!");
                        return false;
                    }
                    if (_docLine.diameter <= 0)
                    {
                        MessageBoxEx.Show("Вкажiть дiаметр!", "Помилка!");
                        return false;
                    }
                    break;
            }
            // This runs after RecalcVolume, so it checks the freshly computed volume for every
            // production type.
            if (_docLine.volume <= 0)
            {
                MessageBoxEx.Show("Об'єм не визначено. Перевiрте розмiри!", "Помилка!");
                return false;
            }
            return CheckLabel();
        }

        /// <summary>
        /// Sort and diameter group are derived only after CheckLine succeeds. A failed check
        /// returns false with the message already shown, and nothing is stored.
        /// </summary>
        private bool SaveLine()
        {
            if (!CheckLine()) return false;
            // Products without quality classes get class 1.
            _docLine.SetSort();
            _docLine.SetDiameterGroup();
            _docLine.scan_time = DateTime.Now;

            if (_line != null)
            {
                // The row is stored by tag number, so a changed tag removes the old row first.
                if (_line.number != _docLine.number) _line.Delete();
                // Copying into the original instance, rather than swapping in _docLine, keeps the
                // document's array and any caller referring to _line pointing at the updated line.
                CopyLine(_docLine, _line);
                _line.Save();
            }
            else
            {
                _docLine.Save();
                // A new array is built with the saved line at the end. The next CreateNewLine's
                // line number and ShowLine's count then include it.
                _theDoc.nomenclature = _theDoc.nomenclature.Concat(new[] { _docLine }).ToArray();
            }
            return true;
        }

        #endregion

        #region Подiї

        /// <summary>
        /// Buttons are told apart by their Name strings, which must match the designer names. The
        /// forward arrow closes with OK without saving the line on screen; lines saved earlier are
        /// already stored.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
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
                    // A failed save keeps the form open on the same line so the user can correct
                    // it.
                    if (!SaveLine()) break;
                    if (_line != null)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // For new lines the form stays open. The next line is prepared with the
                        // same values and a suggested tag, a sound confirms the save, and the tag
                        // is selected for the next scan.
                        CreateNewLine();
                        SystemSounds.Asterisk.Play();
                        TakeFocus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Boxes are told apart by Name. Breed and production open choosers; any other box just
        /// selects its text.
        /// </summary>
        private void tb_Click(object sender, UIMouseEventArgs e)
        {
            var tb = (UITextBox)sender;
            switch (tb.Name)
            {
                case "tb_Breed":
                    using (var frm = new wfBreed_Choice())
                    {
                        // Group choice is turned on only for stacks.
                        frm.SetGroupChoice(_typeProd == wfTypeProduction.Stack);
                        if (frm.ShowDialog() == DialogResult.OK && frm.Result != null)
                        {
                            _docLine.breed = frm.Result;
                            tb_Breed.Text = frm.Result.name;
                            RecalcVolume();
                        }
                    }
                    break;
                case "tb_Production":
                    // Products of the line's type are offered, as the inventory's line form does.
                    var all = wfSqlManager.DataStore.Select<wfProduction>("type", _typeProd);
                    using (var frm = new wfCatalogChoice(all, "ВИБІР ПРОДУКЦІЇ"))
                    {
                        if (frm.ShowDialog() == DialogResult.OK && frm.Result is wfProduction)
                        {
                            _docLine.production = (wfProduction)frm.Result;
                            // ShowLine is rerun because the panel's quality-class and measurement
                            // settings depend on the production.
                            ShowLine();
                            RecalcVolume();
                        }
                    }
                    break;
                default:
                    tb.SelectionStart = 0;
                    tb.SelectionLength = tb.Text.Length;
                    break;
            }
            // The chooser dialogs deactivate this form, which detaches the scan handler.
            // Activating again brings the form to the front so it receives scans.
            Activate();
        }

        /// <summary>
        /// Enter walks the screen: breed opens the production chooser (or, if that box is disabled,
        /// goes straight to the panel), production moves focus into the panel, and the tag box
        /// checks the tag.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return) return;
            switch (((UITextBox)sender).Name)
            {
                case "tb_Breed":
                    if (tb_Production.Enabled) tb_Click(tb_Production, new UIMouseEventArgs(tb_Production));
                    else goto case "tb_Production";
                    break;
                case "tb_Production":
                    switch (_typeProd)
                    {
                        case wfTypeProduction.Stack: stackPanel.TakeFocus(); break;
                        case wfTypeProduction.Whip: treePanel.TakeFocus(); break;
                        default: assortmentPanel.TakeFocus(); break;
                    }
                    break;
                case "tb_Scan":
                    CheckLabel();
                    break;
            }
        }

        /// <summary>
        /// A scan replaces whatever was typed and is checked at once.
        /// </summary>
        public void BarcodeEventHandler()
        {
            // The scanned text replaces the box contents before the check, so CheckLabel always
            // sees the last barcode.
            tb_Scan.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            // This lets the new tag paint before any message box from CheckLabel appears.
            Application.DoEvents();
            CheckLabel();
        }

        /// <summary>
        /// Only the form in front receives scans: the handler is attached on activation and removed
        /// on deactivation.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            // Init runs on every activation. Each += here is paired with the -= in
            // Form_Deactivate, so the handler is attached at most once at a time.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        #endregion
    }
}
