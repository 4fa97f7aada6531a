/*
 * Splits a scanned stack label into parts that become lines of a sale document. A first label,
 * typed into tbSource or scanned, goes to ProcessLabel, which looks it up in the label registry,
 * accepts it only if it is a stack that passes the document's checks, shows its dimensions and
 * remaining volume in the grid, and sets parent_label. Each later label goes into tbPart and is
 * validated by CheckLabel, and the part's dimensions are entered in stackPanel. The Save button
 * then builds a sale line from these, lowers the remaining volume and replaces the document's
 * nomenclature array. parent_label, the grid's DataContext and the l_ResultV text form the state
 * shared between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfSaleStackPartForm : wfBaseForm
    {
        /// <summary>
        /// Sale document whose nomenclature array supplies line numbers and already used labels,
        /// and is replaced with a new array after each save.
        /// </summary>
        private wfSale theDoc;
        /// <summary>
        /// -1 means no first label has been accepted yet. ProcessLabel sets it, ClearScreen resets
        /// it, and the barcode handler uses its sign to decide which box a scan fills.
        /// </summary>
        private long parent_label = -1;
        /// <summary>
        /// May be null, in which case AddSaleLabel accepts every line and ProcessLabel uses the
        /// document's plain label check.
        /// </summary>
        private readonly ContractProductionService _contractProductionService;

        public wfSaleStackPartForm(wfSale doc, ContractProductionService contractProductionService)
        {
            InitializeComponent();

            theDoc = doc;
            _contractProductionService = contractProductionService;

            // An empty line for the stack panel to fill; it is replaced by a fresh one after each
            // save.
            stackPanel.DataContext = new wfSaleNomenclature();
            // Called by the stack panel to hand focus back; selecting all of tbPart lets the next
            // scan or entry overwrite the old number.
            stackPanel.GiveAwayFocus = () =>
            {
                tbPart.SelectionStart = 0;
                tbPart.SelectionLength = tbPart.Text.Length;
                tbPart.Focus();
            };
        }

        #region Event Handlers

        private void Form_Activated(object sender, EventArgs e)
        {
            // The handler is added on activation and removed on deactivation, so only the active
            // form reacts to scans and repeated activations do not stack handlers.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        #endregion

        #region UI Event Handlers

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var btn = (wfUIButton) sender;
            // OK closes at once when the panel holds no volume; otherwise the user must confirm
            // leaving unsaved dimensions behind.
            if (btn == btnOK &&
                (stackPanel.volume == 0 ||
                 Resco.Controls.MessageBox.MessageBoxEx.ShowYesCancel("Існує незбережена інформація", true,
                     new string[] {"Продовжити", "Відмінити"})))
            {
                DialogResult = DialogResult.OK;
                Close();
            }

            if (btn == btnSave)
            {
                // Both conditions are met only after ProcessLabel has accepted a first label and
                // put its registry child into the grid.
                if (!(parent_label >= 1 && uiGridPanel1.DataContext is wfLabelRegistryChild))
                {
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Відскануйте першу бирку!", "Помилка!");
                    return;
                }

                long i = -1;
                try
                {
                    // Empty or non-numeric text throws and is reported as a missing second label.
                    i = long.Parse(tbPart.Text);
                }
                catch
                {
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Відскануйте другу бирку!", "Помилка!");
                    return;
                }

                if (!CheckLabel(i))
                    return;

                wfLabelRegistryChild child = (wfLabelRegistryChild) uiGridPanel1.DataContext;
                wfSaleNomenclature sale = (wfSaleNomenclature) stackPanel.DataContext;
                decimal residue = 0;
                try
                {
                    // If the residue text cannot be parsed, residue stays 0 and the next check
                    // rejects any volume.
                    residue = decimal.Parse(l_ResultV.Text);
                }
                catch
                {
                }

                // The part must have volume and be strictly smaller than what is left, e.g.
                // residue 5.0000 rejects volumes 0 and 5.0 but accepts 4.9.
                if (sale.volume == 0 || sale.volume >= residue)
                {
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Увага, невiрно введенi данi по розмiрам штабеля!",
                        "Помилка!");
                    return;
                }

                if (sale.koef == 1)
                {
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Коефіцієнт для штабеля не може бути рівним одиниці");
                    return;
                }

                // Shows the new residue, e.g. 5.0000 - 1.2 gives 3.8000.
                l_ResultV.Text = (residue - sale.volume).ToString("0.0000");

                // Line numbers continue after the highest existing one and start at 1 for an empty
                // document.
                int line_no = 1;
                if (theDoc.nomenclature.Length > 0)
                    line_no = theDoc.nomenclature.Max(n => n.line_no) + 1;
                sale.parent_id = theDoc.id;
                sale.line_no = line_no;
                sale.breed_id = child.breed_id;
                sale.production_id = child.production_id;
                sale.number = i;
                sale.parent_label = parent_label;

                // Under a strict contract the line is saved only if AddSaleLabel finds matching
                // contract production; otherwise nothing is saved and the form keeps its entries.
                if (theDoc.IsStrictContract)
                {
                    if (AddSaleLabel(sale))
                    {
                        sale.Save();
                    }
                    else
                    {
                        Resco.Controls.MessageBox.MessageBoxEx.Show("Увага! Бирка № не відповідає умовам предмету договору!");
                        return;
                    }
                }
                else
                {
                    sale.Save();
                }


                // A line numbered with the parent label is deleted from storage and dropped from
                // the array before the new line is appended.
                wfSaleNomenclature currentSale = theDoc.nomenclature.FirstOrDefault(n => n.number == parent_label);
                if (currentSale != null)
                    currentSale.Delete();
                var allNomenclatures = theDoc.nomenclature
                    .Where(n => n.number != parent_label).ToList();
                allNomenclatures.Add(sale);

                theDoc.nomenclature = allNomenclatures.ToArray();

                // The next part starts as a new line but keeps the same koef, width and sort,
                // which stay locked so every part of one stack shares them.
                stackPanel.DataContext = new wfSaleNomenclature();
                stackPanel.koef = sale.koef;
                stackPanel.width = sale.width;
                stackPanel.SetSort(sale.sort);
                stackPanel.EnableWidth(false);
                stackPanel.EnableSort(false);

                // Production ids 59, 52 and 58 pass false to ChangeProduction and all others pass
                // true, the same rule ProcessLabel applies.
                var isAssortmentNeedStack = !(new[] {59, 52, 58}.Contains(sale.production.id));
                stackPanel.ChangeProduction(isAssortmentNeedStack);

                stackPanel.Refresh();

                tbPart.Text = "";
            }
        }

        /// <summary>
        /// Selecting the whole text lets a new value replace the old one rather than append to it.
        /// </summary>
        private void tb_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var tb = (wfUITextBox) sender;
            tb.SelectionStart = 0;
            tb.SelectionLength = tb.Text.Length;
        }

        /// <summary>
        /// With no service every line is accepted. Otherwise contract production is looked up for
        /// the line; if none is found the method returns false. When found, its sublot and document
        /// number are copied, a successful price lookup sets price and total_cost (volume 1.2 at
        /// price 1000 gives 1200), and a SaleLabel record is saved.
        /// </summary>
        private bool AddSaleLabel(wfSaleNomenclature saleNomenclature)
        {
            if (_contractProductionService == null)
                return true;

            var registryChild = new wfLabelRegistryChild(theDoc, saleNomenclature);

            bool mismatch = false;
            var contractProduction = _contractProductionService.GetProduction(registryChild, false);

            if (contractProduction != null)
            {
                saleNomenclature.ContractProductionSublot = contractProduction.Sublot_number;
                saleNomenclature.ContractProductionNum = contractProduction.Docnum;

                if (_contractProductionService.GetPriceFromProduction(contractProduction, registryChild, out decimal price))
                {
                    // Here true means a price was found, so the stored Mismatch flag is its
                    // inverse.
                    mismatch = true;

                    saleNomenclature.price = price;
                    saleNomenclature.total_cost = saleNomenclature.volume * price;
                }

                var doc = new SaleLabel
                {
                    ParentHashCode = contractProduction.GetHashCode(),
                    Label = saleNomenclature.number,
                    Volume = saleNomenclature.volume,
                    Mismatch = !mismatch
                };
                doc.Save();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Enter in either box: a non-numeric entry is ignored without a message, the first box
        /// triggers ProcessLabel, and the second moves focus to the stack panel once CheckLabel
        /// passes.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                wfUITextBox tb = (wfUITextBox) sender;
                long i = 0;
                try
                {
                    i = long.Parse(tb.Text);
                }
                catch
                {
                    return;
                }

                if (tb == tbSource)
                    ProcessLabel(i);
                else
                {
                    if (CheckLabel(i))
                        stackPanel.TakeFocus();
                }
            }
        }

        #endregion

        #region BarcodeEventHandler

        /// <summary>
        /// The scan fills tbSource until a first label is accepted and tbPart after that. Unlike
        /// Enter in tbPart, a scanned second label is only validated, and focus stays where it was.
        /// </summary>
        public void BarcodeEventHandler()
        {
            string barcode = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            if (parent_label < 0)
                tbSource.Text = barcode;
            else
                tbPart.Text = barcode;

            long i = 0;
            try
            {
                i = long.Parse(barcode);
            }
            catch
            {
                return;
            }

            if (parent_label < 0)
                ProcessLabel(i);
            else
                CheckLabel(i);
        }

        /// <summary>
        /// The error for an unknown label is shown only when FindLabel reports that a fetch was
        /// requested. Stacks are checked with CheckStackLabel only when a contract service exists
        /// and the contract is strict. On success the residue is the child's volume minus the
        /// volumes of lines already cut from this label, e.g. 10 - (2 + 3) gives 5.0000.
        /// </summary>
        private void ProcessLabel(long i)
        {
            bool fetchRequested;

            var label = wfLabelRegistry.FindLabel(i, out fetchRequested);
            if (label == null || label.labels.Length == 0)
            {
                if (fetchRequested)
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Бирку за № " + i.ToString("D9") +
                                                                " не знайдено в базi даних КПК");
                return;
            }

            // The newest registration of the label is used, and it exists because the array was
            // checked to be non-empty.
            var child = label.labels.OrderByDescending(s => s.reg_datetime).FirstOrDefault();

            if (child.production.type == wfTypeProduction.Stack)
            {
                var result = false;
                string msg;
                if (_contractProductionService == null || !theDoc.IsStrictContract)
                {
                    result = theDoc.CheckLabel(label, out msg);
                }
                else
                    result = theDoc.CheckStackLabel(label, out msg);

                if (result)
                {
                    uiGridPanel1.DataContext = child;
                    l_ResultV.Text =
                        (child.volume - theDoc.nomenclature.Where(n => n.parent_label == i).Sum(n => n.volume))
                        .ToString("0.0000");
                    parent_label = i;
                    stackPanel.koef = child.koef;
                    stackPanel.width = child.width;
                    stackPanel.SetSort(child.sort);
                    stackPanel.EnableSort(false); 
                    stackPanel.EnableWidth(false);

                    var isAssortmentNeedStack = !(new[] {59, 52, 58}.Contains(
                        child.production.id));
                    stackPanel.ChangeProduction(isAssortmentNeedStack);
                    tbPart.Focus();
                }
                else
                {
                    ClearScreen();
                    Resco.Controls.MessageBox.MessageBoxEx.Show(msg);
                }
            }
            else
            {
                // A type not listed below leaves the prefix empty, so only the request to choose a
                // stack is shown.
                string msg = "";
                switch (child.production.type)
                {
                    case wfTypeProduction.Assortment:
                        msg = "Бирка за № " + i.ToString("D9") + " вiдноситься до сортиментiв.\n";
                        break;
                    case wfTypeProduction.Package:
                        msg = "Бирка за № " + i.ToString("D9") + " вiдноситься до партiї.\n";
                        break;
                    case wfTypeProduction.Whip:
                        msg = "Бирка за № " + i.ToString("D9") + " вiдноситься до хлистiв.\n";
                        break;
                }

                ClearScreen();
                Resco.Controls.MessageBox.MessageBoxEx.Show(msg + "Виберiть штабель!");
            }
        }

        /// <summary>
        /// The checks run in order and only the first failure is reported. The number is
        /// zero-padded to nine digits, so 42 is shown as 000000042.
        /// </summary>
        private bool CheckLabel(long i)
        {
            bool result = true;
            string str = "";
            if (!wfLabelAssignment.CheckLabel(i))
            {
                result = false;
                str = " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.";
            }
            else if (!wfLabelRegistry.CheckLabel(i))
            {
                result = false;
                str = " вже використана.\r\nВідскануйте наступну бирку.";
            }
            else if (theDoc.nomenclature.Count(n => n.number == i) > 0)
            {
                result = false;
                str = " вже використана.\r\nВідскануйте наступну бирку.";
            }

            if (!result)
                Resco.Controls.MessageBox.MessageBoxEx.Show("Бирка за № " + i.ToString("D9") + str, "ДОВІДКА");

            return result;
        }

        /// <summary>
        /// Only the value labels, whose names begin with "l_", are blanked, and the captions stay.
        /// The grid's DataContext is left in place, but the reset parent_label alone makes Save
        /// demand a new first label.
        /// </summary>
        private void ClearScreen()
        {
            parent_label = -1;
            foreach (Resco.UIElements.UIElement c in uiGridPanel1.Children)
                if (c is Resco.UIElements.UILabel && ((Resco.UIElements.UILabel) c).Name.StartsWith("l_"))
                    ((Resco.UIElements.UILabel) c).Text = "";
        }

        private void tbSource_ButtonClick(object sender, Resco.UIElements.UITextBoxButtonEventArgs e)
        {
            ClearScreen();
        }

        #endregion
    }
}
