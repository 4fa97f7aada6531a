/*
 * Edits the item lines of a wfMove document on a handheld form. Scanned or typed label numbers go
 * through ProcessLabel, which finds or adds a line, switches the grid to that line's production
 * type and selects its row. The buttons run small step wizards: one picks the production type, and
 * one picks the move destination and TTN before closing with OK. The grid shows only lines whose
 * production type matches _productionFilter, ordered by number as _sorting says. MyRefresh is the
 * one place that rebuilds the grid and totals. The scanner handler is attached while the form is
 * active and detached when it is deactivated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Forms;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfMoveNomenclatureForm : Form
    {
        public wfMoveNomenclatureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer components exist before the
        /// document is stored. Form_Load and every handler read _theDoc, so this is the constructor
        /// that leaves the form usable.
        /// </summary>
        public wfMoveNomenclatureForm(wfMove doc)
            : this()
        {
            _theDoc = doc;
        }

        /// <summary>
        /// Document whose nomenclature array the form reads and reassigns; new lines come from its
        /// CheckLabel, FillDoc and AddNewRow methods.
        /// </summary>
        private readonly wfMove _theDoc;

        /// <summary>
        /// False sorts the grid by number descending, true ascending; clicking a number column
        /// header flips it.
        /// </summary>
        private bool _sorting;


        #region Event Handlers
        /// <summary>
        /// Dispatches on the designer Name of the pressed button, so renaming a button in the
        /// designer silently disables its case.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnType":
                    // Type choice is refused once any line is a batch, the same rule ProcessLabel
                    // applies to scanned labels.
                    if (_theDoc.nomenclature.Any(z=>z.IsBatch))
                    {
                        MessageBoxEx.Show("В документі вже є партія");
                        return;
                    }
                    wfTypeProduction typeProduction = wfTypeProduction.Assortment;
                    // i is the wizard step: OK moves forward and Cancel moves back. 0 means the
                    // user backed out of the first dialog and 4 means done. Tracing a Stack
                    // choice: step 1 gives i=2, stack part form OK with partFalg gives i=3, and
                    // the part move form gives i=4. Any other type jumps from 1 straight to 4.
                    int i = 1;
                    while (i > 0 && i < 4)
                    {
                        switch (i)
                        {
                            case 1:
                                {
                                    using (var f = new wfProductionTypeChoice(typeof (wfMove)))
                                    {
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            typeProduction = f.Result;
                                            if (typeProduction == wfTypeProduction.Stack)
                                            {
                                                // Only Stack continues to the stack part dialogs.
                                                i++;
                                            }
                                            else
                                            {
                                                i = 4;
                                            }
                                        }
                                        else
                                        {
                                            i--;
                                        }
                                    }
                                }
                                break;
                            case 2:
                                {
                                    using (var f = new wfStackPartForm())
                                    {
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            if (f.partFalg)
                                                i++;
                                            else
                                                i = 4;
                                        }
                                        else
                                            i--;
                                    }
                                }

                                break;
                            case 3:
                                {
                                    using (var f = new wfMoveStackPartForm(_theDoc))
                                    {
                                        // Its result is ignored: this last step always finishes
                                        // the wizard.
                                        f.ShowDialog();
                                    }
                                    i = 4;
                                }

                                break;
                        }
                    }
                    // i is above 0 only when the loop ended at 4, so the filter changes only after
                    // the wizard completes. Setting it rebuilds the columns and refreshes.
                    if (i > 0)
                        ProductionFilter = typeProduction;
                    else
                    {
                        // Backing out of an empty document cancels the form and deletes the
                        // document, so no empty move is left behind.
                        if (_theDoc.nomenclature.Length == 0)
                        {
                            DialogResult = DialogResult.Cancel;
                            _theDoc.Delete();
                            Close();
                        }
                    }
                    break;
                case "btnOK"://Выбор цела перемещения
                    // Stays Other when the factory shortcut below skips the store type choice.
                    wfTypeStore storeType = wfTypeStore.Other;
                    int step = 1;
                    // Same step scheme as the type wizard: 1 picks the store type, 2 the store, 3
                    // the TTN. Reaching 4 confirms and 0 abandons.
                    while (step > 0 && step < 4)
                    {
                        switch (step)
                        {
                            case 1:
                                // From a factory store the user is first offered sending to
                                // processing. Yes sets ServiceStore and jumps straight to step 3.
                                // The break leaves the switch, so the store type dialog is
                                // skipped. No falls through to the normal choice.
                                if (_theDoc.store.type == wfTypeStore.Factory)
                                {
                                    var priz = MessageBoxEx.ShowYesCancel("Відправити в ПЕРЕРОБКУ ?", true, new[] {"Так", "Ні"});
                                    if (priz)
                                    {
                                        _theDoc.destination_store = wfStore.ServiceStore;
                                        step++;
                                        step++;
                                        break;
                                    }
                                    
                                }
                                {
                                    using (var f = new wfMoveStore_Choice())
                                    {
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            storeType = f.Result;
                                            step++;
                                        }
                                        else
                                            step--;
                                    }
                                }
                                break;
                            case 2:
                                // A null result is treated like Cancel and steps back to the store
                                // type choice.
                                using (var f = new wfStoreChoice(storeType,
                                    "ПЕРЕМIЩЕННЯ", true, _theDoc.store_id))
                                {
                                    if (f.ShowDialog() == DialogResult.OK && f.Result != null)
                                    {
                                        _theDoc.destination_store = f.Result;
                                        step++;
                                    }
                                    else
                                        step--;
                                }

                                break;
                            case 3:
                                using (var f = new wfTTNForm(_theDoc, _theDoc.ttn))
                                {
                                    if (f.ShowDialog() == DialogResult.OK)
                                        step++;
                                    else
                                    {
                                        // Going back from the TTN dialog normally returns to store
                                        // selection at step 2. When the destination id is 3653,
                                        // step becomes 0 instead, and the whole confirmation is
                                        // abandoned with the form left open.
                                        step--;
                                        if (_theDoc.destination_store.id == 3653)
                                            step = 0;
                                    }
                                }

                                break;
                        }
                    }
                    // Only a completed TTN step closes the form with OK; an abandoned wizard keeps
                    // the user editing.
                    if (step > 0)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    break;
                // Toggles the selected line between Violation and Production. Header rows and rows
                // without a wfMoveNomenclature are ignored. smartGrid1_CustomizeCell paints
                // Violation lines.
                case "btnViolation":
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        var row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
                        if (!row.IsHeader && row.Data is wfMoveNomenclature)
                        {
                            var nom = (wfMoveNomenclature)row.Data;
                            nom.status = nom.status == wfProductionStatus.Violation
                                ? wfProductionStatus.Production
                                : wfProductionStatus.Violation;
                            MyRefresh();
                        }
                    }
                    break;
                case "btnDel":
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        var r = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
                        if (!r.IsHeader && r.Data is wfMoveNomenclature)
                        {
                            var docLine = (wfMoveNomenclature)r.Data;
                            // The line object is deleted first, then the array is rebuilt without
                            // it. The filter matches on number, so every line sharing that number
                            // leaves the array.
                            docLine.Delete();
                            _theDoc.nomenclature = _theDoc.nomenclature.Where(n => n.number != docLine.number).ToArray();

                            // Clearing the selection keeps the active index from pointing past the
                            // now shorter row list.
                            smartGrid1.ActiveRowIndex = -1;
                            MyRefresh();
                        }
                    }
                    break;
            }
        }

        private wfTypeProduction _productionFilter;

        /// <summary>
        /// The setter first removes every optional column the grid currently holds, where Index
        /// &gt; -1 means it is present. It then re-adds the set for the chosen type, so columns
        /// never duplicate and their order is fixed per type. Example: Stack shows H, L, W, V, K,
        /// S; Whip shows R, D, V, L. A type not in the switch leaves no optional columns and keeps
        /// the old caption. It ends with MyRefresh.
        /// </summary>
        private wfTypeProduction ProductionFilter
        {
            get { return _productionFilter; }
            set
            {
                _productionFilter = value;
                if (columnD.Index > -1)
                    smartGrid1.Columns.Remove(columnD);
                if (columnPriceGroup.Index > -1)
                    smartGrid1.Columns.Remove(columnPriceGroup);
                if (columnH.Index > -1)
                    smartGrid1.Columns.Remove(columnH);
                if (columnL.Index > -1)
                    smartGrid1.Columns.Remove(columnL);
                if (columnW.Index > -1)
                    smartGrid1.Columns.Remove(columnW);
                if (columnK.Index > -1)
                    smartGrid1.Columns.Remove(columnK);
                if (columnV.Index > -1)
                    smartGrid1.Columns.Remove(columnV);
                if (columnR.Index > -1)
                    smartGrid1.Columns.Remove(columnR);
                if (columnS.Index > -1)
                    smartGrid1.Columns.Remove(columnS);
                switch (value)
                {
                    case wfTypeProduction.Assortment:
                        smartGrid1.Columns.Add(columnD);
                        smartGrid1.Columns.Add(columnL);
                        smartGrid1.Columns.Add(this.columnPriceGroup);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnS);
                        l_Caption.Text = "СОРТИМЕНТИ";
                        break;
                    case wfTypeProduction.Package:
                        smartGrid1.Columns.Add(columnD);
                        smartGrid1.Columns.Add(columnL);
                        smartGrid1.Columns.Add(this.columnPriceGroup);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnS);
                        l_Caption.Text = "ПАРТІЇ";
                        break;
                    case wfTypeProduction.Stack:
                        smartGrid1.Columns.Add(columnH);
                        smartGrid1.Columns.Add(columnL);
                        smartGrid1.Columns.Add(columnW);
                        smartGrid1.Columns.Add(columnV);
                        smartGrid1.Columns.Add(columnK);
                        smartGrid1.Columns.Add(columnS);
                        l_Caption.Text = "ШТАБЕЛЬ";
                        break;
                    case wfTypeProduction.Whip:
                        smartGrid1.Columns.Add(columnR);
                        smartGrid1.Columns.Add(this.columnD);
                        smartGrid1.Columns.Add(this.columnV);
                        smartGrid1.Columns.Add(this.columnL);
                        l_Caption.Text = "ХЛИСТИ";
                        break;
                }
                MyRefresh();
            }
        }

        /// <summary>
        /// Rebuilds the grid from lines whose production type equals _productionFilter, ordered by
        /// number per _sorting. Totals are fed all lines, so they do not follow the filter.
        /// </summary>
        private void MyRefresh()
        {
            var docNom =  _theDoc.nomenclature.Where(n => n.production.type == _productionFilter).ToArray();
            smartGrid1.DataSource = (_sorting ? docNom.OrderBy(a => a.number) : docNom.OrderByDescending(a => a.number)).ToArray();
            smartGrid1.Refresh();
            wfTotals1.content = _theDoc.nomenclature.ToArray<wfNomenclature>();
        }

        /// <summary>
        /// Set false when the user picks the third option in ProcessLabel, which stops the base
        /// document prompt for the rest of this form's life.
        /// </summary>
        private bool _askUser = true;
        /// <summary>
        /// Holds "doctype № docnum" keys already prompted about, so each base document is asked
        /// about at most once.
        /// </summary>
        private readonly List<string> _baseDocList = new List<string>();

        private void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            Column column = e.Cell.Column;
            // Headers bound to a member ending in "number" toggle sort order. Any other header
            // toggles its column width between Fill and FitToContents.
            if (column.DataMember.EndsWith("number"))
            {
                _sorting = !_sorting;
                MyRefresh();
            }
            else
            {
                column.AutoSizeColumnMode = column.AutoSizeColumnMode == AutoSizeColumnMode.Fill
                    ? AutoSizeColumnMode.FitToContents
                    : AutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Scanner callback. The barcode is shown in the text box and the device vibrates. A
        /// barcode that does not parse as a long is dropped without a message.
        /// </summary>
        public void BarcodeEventHandler()
        {
            this.tb_Scan.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            long labelId;
            try
            {
                labelId = long.Parse(this.tb_Scan.Text);
            }
            catch
            {
                return;
            }
            this.ProcessLabel(labelId);
        }


        /// <summary>
        /// Lookup order: a line with this number is just selected. Failing that, a line whose
        /// parent_label matches is selected after a message. Otherwise the label is fetched from
        /// the registry, checked, and added as a new line or with its whole base document.
        /// </summary>
        private void ProcessLabel(long labelId)
        {
            wfNomenclature nom = _theDoc.nomenclature.FirstOrDefault(n => n.number == labelId);
            if (nom == null)
            {
                nom = _theDoc.nomenclature.FirstOrDefault(n => n.parent_label == labelId);
                if (nom == null)
                {
                    bool askMessage;
                    // FindLabel decides through askMessage whether a miss is reported; a miss
                    // without it returns silently.
                    var label = wfLabelRegistry.FindLabel(labelId, out askMessage);
                    if (label == null || label.labels.Length == 0)
                    {
                        if (askMessage)
                            MessageBoxEx.Show(string.Format("Бирку за № {0:D9} не знайдено в базi даних КПК", labelId));
                        return;
                    }
                    // Once the document holds a batch, no new labels are accepted. Labels already
                    // in the document are still selected by the earlier branches.
                    if (_theDoc.nomenclature.Any(e => e.IsBatch))
                    {
                        MessageBoxEx.Show("В документі вже є партія");
                        return;
                    }
                    // A Package label is accepted only into an empty document.
                    if (label.GetLastNotRemovedChild().AccountingTypeEnum == wfTypeProduction.Package &&
                        _theDoc.nomenclature.Any())
                    {
                        MessageBoxEx.Show("В документі вже є бирки з іншим типом обліку");
                        return;
                    }

                    string message;
                    // CheckLabel can refuse with an empty message, in which case the label is
                    // dropped without a prompt.
                    if (_theDoc.CheckLabel(label, out message))
                    {
                        if (_askUser)
                        {
                            // Uses the label's latest history entry by reg_datetime as the base
                            // document key.
                            var mess = label.history.OrderByDescending(h => h.reg_datetime).FirstOrDefault();
                            var str = string.Format("{0} № {1}", mess.doctype, mess.docnum);
                            if (!_baseDocList.Contains(str))
                            {
                                // ShowList returns the chosen index: 0 adds one label, 1 loads the
                                // whole base document, 2 adds one label and stops asking.
                                var r = wfMessageBoxEx.ShowList("?", new[] { "Додати ОДНУ бирку", "Завантажити весь документ", "Більше не запитувати" }, 30);
                                _askUser = r != 2;
                                if (r == 1)
                                {
                                    // After a successful FillDoc the last array element is taken
                                    // as the line to select. If FillDoc fails, nom stays null and
                                    // the single label is added below.
                                    if (_theDoc.FillDoc(label))
                                        nom = _theDoc.nomenclature[_theDoc.nomenclature.Length - 1];
                                }
                                _baseDocList.Add(str);
                            }
                        }
                        if (nom == null)
                        {
                            // Adds a line from the label's most recent entry in labels by
                            // reg_datetime. Reached for options 0 and 2, a failed FillDoc, or when
                            // no prompt is shown.
                            nom = _theDoc.AddNewRow(label.labels.OrderByDescending(lrc => lrc.reg_datetime).FirstOrDefault());
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(message))
                            MessageBoxEx.Show(message);
                        return;
                    }
                }
                else
                    MessageBoxEx.Show(string.Format("Штабель за № {0} вже переміщується частинами", labelId));

            }
            // The setter already refreshes, so only the unchanged filter needs an explicit
            // MyRefresh.
            if (ProductionFilter != nom.production.type)
                ProductionFilter = nom.production.type;
            else
                MyRefresh();
            // Finds the row by reference to the line object; if none matches, the previous
            // selection stays.
            for (int i = 0; i < this.smartGrid1.Rows.Count; i++)
            {
                if (object.ReferenceEquals(smartGrid1.Rows[i].Data, nom))
                {
                    this.smartGrid1.ActiveRowIndex = i;
                    break;
                }
            }
            // Scrolls back to the leftmost column so the selected row's first columns are visible.
            smartGrid1.ScrollHPos = 0;
        }

        /// <summary>
        /// Selecting all text lets the next typed number replace the previous one.
        /// </summary>
        private void tb_Scan_Click(object sender, UIMouseEventArgs e)
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
        }

        private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
        {
            // Manual entry follows the same path as a scan: unparseable text is ignored and a
            // number goes to ProcessLabel.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                long labelId;
                try
                {
                    labelId = long.Parse(this.tb_Scan.Text);
                }
                catch
                {
                    return;
                }
                this.ProcessLabel(labelId);
            }
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            // Runs on every activation and pairs with Form_Deactivate, so the handler stays
            // attached only once and only while this form is active.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        private void smartGrid1_CustomizeCell(object sender, CustomizeCellEventArgs e)
        {
            if (!e.Cell.Row.IsHeader && e.Cell.Row.Data is wfMoveNomenclature)
            {
                var nom = (wfMoveNomenclature)e.Cell.Row.Data;
                if (nom.status == wfProductionStatus.Violation)
                {
                    // Selected Violation cells use violationStyle2 and unselected ones
                    // violationStyle1; other lines keep the grid's default style.
                    e.Cell.Style = e.Cell.Selected ? this.violationStyle2 : this.violationStyle1;
                }
            }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The initial filter comes from the first line's type. An empty document leaves the
            // grid without optional columns until a type is chosen or a label is scanned.
            if (_theDoc.nomenclature.Length > 0)
                ProductionFilter = _theDoc.nomenclature[0].production.type;
        }
        #endregion
    }
}
