/*
 * Shows a document's nomenclature lines for checking and acceptance, driven mostly by label
 * barcodes that arrive from the scanner or from Enter in the scan box. A scan goes to
 * ProcessLabel. While the document is empty, the scan fills it through FillDoc, and if local data
 * is missing it can pull data through a transfer dialog. Once the document has lines, a scan only
 * finds and selects the matching row. The violation button flips a line's status, and the grid's
 * CustomizeCell colours such rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Resco.Controls.SmartGrid;
using Resco.Controls.MessageBox;
using Resco.UIElements;

using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Forms;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfStockRoomAcceptForm : Form
    {
        /// <summary>
        /// Shared by every handler; its nomenclature array feeds both the grid and the totals
        /// panel.
        /// </summary>
        private wfAccept theDoc = null;
        /// <summary>
        /// False sorts rows by number descending, true ascending; each click on the label column
        /// header flips it.
        /// </summary>
        private bool sorting = false;

        #region Constructor

        public wfStockRoomAcceptForm(wfAccept doc)
        {
            theDoc = doc;
            InitializeComponent();

            // Must follow InitializeComponent, because MyRefresh writes to the grid, totals and
            // header labels.
            MyRefresh(true);
        }

        #endregion

        #region Methods

        private void MyRefresh(bool updateBaseDocInfo)
        {
            // Binds a fresh sorted array on every call, so the grid redraws and CustomizeCell
            // reapplies the violation styles.
            smartGrid1.DataSource = (sorting ? theDoc.nomenclature.OrderBy(n => n.number) : theDoc.nomenclature.OrderByDescending(n => n.number)).ToArray();
            wfTotals1.content = theDoc.nomenclature;
            // Status toggles and re-sorting pass false, because they leave the base document
            // unchanged.
            if (theDoc.nomenclature.Length > 0 && updateBaseDocInfo)
            {
                l_docnum.Text = theDoc.base_doc_num;
                l_date.Text = theDoc.base_doc != null ? DateTimeHelper.DateTimeFormat(theDoc.base_doc.docdate) : "";
            }
        }

        public bool Validate()
        {
			// At least one line counts as filled. ProcessLabel also uses this to choose between
			// filling the document and searching it.
			return theDoc.nomenclature != null && theDoc.nomenclature.Length > 0;
        }

        #endregion

        #region Form events

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;

                    // Cancelling before any line was added deletes the document, so no empty one
                    // remains.
                    if (theDoc.nomenclature.Length == 0) theDoc.Delete();

                    Close();
                    break;
                case "btnOK":
                    if (Validate())
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
					{
                        MessageBoxEx.Show("Заповнiть документ, будь ласка.");
					}
                    break;
				case "btnViolation":
					// -1 means no active row.
					if (smartGrid1.ActiveRowIndex > -1)
					{
						var row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
						if (!row.IsHeader && row.Data is wfAcceptNomenclature)
						{
							var n = (wfAcceptNomenclature)row.Data;
							// Any status other than Violation becomes Violation; Violation goes
							// back to Standart.
							if (n.status == wfProductionStatus.Violation)
								n.status = wfProductionStatus.Standart;
							else
								n.status = wfProductionStatus.Violation;
							
							MyRefresh(false);
						}
					}
					break;
            }            
        }

        private void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            var column = e.Cell.Column;
			// Only column2 ("str_number") ends with "number" and re-sorts. Clicking any other
			// header switches that column between Fill and Auto|HeaderText sizing.
			if (column.DataMember.EndsWith("number"))
			{
				sorting = !sorting;
				MyRefresh(false);
			}
			else
			{
				if (column.AutoSizeColumnMode == AutoSizeColumnMode.Fill)
					column.AutoSizeColumnMode = AutoSizeColumnMode.Auto | AutoSizeColumnMode.HeaderText;
				else
                    column.AutoSizeColumnMode = AutoSizeColumnMode.Fill;
			}

        }

        public void BarcodeEventHandler()
        {
            // Shows the barcode in the scan box, then parses it the same way as manual Enter; a
            // non-numeric code is dropped silently after the vibration.
            tb_Scan.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);

            long label_id = 0;
            try { label_id = Int64.Parse(tb_Scan.Text); }
            catch { return; }
            ProcessLabel(label_id);
        }

        private void ProcessLabel(long label_id)
        {
			if (Validate())
			{
				for (int i = 0; i < smartGrid1.Rows.Count; i++)
				{
					var r = smartGrid1.Rows[i];
					if (!r.IsHeader && r.Data is wfAcceptNomenclature && ((wfAcceptNomenclature)r.Data).number == label_id)
					{
						// Clearing first makes the assignment a real change even when the scanned
						// row is already active.
						if (smartGrid1.ActiveRowIndex == i)
							smartGrid1.ActiveRowIndex = -1;
						smartGrid1.ActiveRowIndex = i;
						return;
					}
				}
				// D9 pads to nine digits: label 1234 shows as "000001234".
				MessageBoxEx.Show("Бирка за № " + label_id.ToString("D9") + " не знайдена в документi!");
				return;
			}
			else
			{

				string msg;
				// 0 means filled, so refresh. 1 means no accounting data on the device, so offer a
				// transfer. 2 shows the returned message. Any other code does nothing.
				switch (theDoc.FillDoc(label_id, out msg))
				{
					case 0:
						MyRefresh(true);
						break;
					case 1:
                        MessageBoxEx.Show("В базi даних КПК вiдсутнi облiковi данi.\n\nЗавантаження даних здiйснюється через GSM зв'язок або 2D код.", "ДОВIДКА");

						using (var dl = new wfDataTransferMode_Choice(label_id))
						{
						dl.ShowDialog();
						Application.DoEvents();
						if (dl.Result > -1)
						{
							// Result 1 with 2D data goes through the specification path. Any other
							// non-negative result simply retries FillDoc with the same label.
							if (dl.Result == 1 && dl.Data2D != null && dl.Data2D.Length > 0)
							{
								var spec = (wfSpecification)dl.Data2D.Where(o => o is wfSpecification).FirstOrDefault();

								if (spec != null)
								{
									// A specification for another store stops processing before
									// any label record is saved.
									if (spec.store_id != theDoc.store_id)
									{
                                        MessageBoxEx.Show("Цей 2D-код призначений для iншого складу");
										return;
									}

									bool found = false;
									foreach (wfLabelRegistry l in dl.Data2D.Where(o => o is wfLabelRegistry))
									{
										if (l.id == label_id)
											found = true;
										// Every label record in the 2D data is saved, even when
										// the scanned label turns out not to be among them.
										l.Save(true);
									}

									if (!found)
									{
										MessageBoxEx.Show(String.Format("2D-код не мicтить бирку за № {0:D9}. Вiдскануйте iнший.", label_id));
										return;
									}

									if (theDoc.FillDoc(spec)) MyRefresh(true);
								}
							}
							else
							{
								if (theDoc.FillDoc(label_id, out msg) == 0) MyRefresh(true);
							}
						}

						}
						break;
					case 2:
						MessageBoxEx.Show(msg);
						break;
				}
			}
        }

        private void tb_Scan_Click(object sender, UIMouseEventArgs e)
        {
            // Selects the whole text so the next typed entry replaces it.
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
        }

        private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
            {
                long label_id = 0;
                try { label_id = Int64.Parse(tb_Scan.Text); }
                catch { return; }
                ProcessLabel(label_id);
            }
        }

        #endregion

        private void Form_Activated(object sender, EventArgs e)
        {
            // Subscribes on each activation and unsubscribes on deactivation, so barcodes reach
            // this form only while it is active.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        private void smartGrid1_CustomizeCell(object sender, CustomizeCellEventArgs e)
        {
            if (!e.Cell.Row.IsHeader && e.Cell.Row.Data is wfAcceptNomenclature)
            {
                var n = (wfAcceptNomenclature)e.Cell.Row.Data;
                // Only Violation rows are restyled; the selected row gets the darker style so it
                // stays visible.
                if (n.status == wfProductionStatus.Violation)
                {
                    if (e.Cell.Selected)
                        e.Cell.Style = violationStyle2;
                    else
                        e.Cell.Style = violationStyle1;
                }
            }
        }

        private void smartGrid1_CellClick(object sender, CellEventArgs e)
        {
            // Non-header rows are cast straight to wfAcceptNomenclature, unlike the type-checked
            // handlers above.
            if (e.Cell.Header) return;

            var n = (wfAcceptNomenclature)e.Cell.Row.Data;
            var dg = n.diameter_group;
            var hc = n.height_class;

            var message = "Сортимент : " + (n.production) + "\nПорода : " + (n.breed);
            // The shown fields depend on the production type; any other type lists only sortiment,
            // breed and volume.
            switch (n.production.type)
            {
                case wfTypeProduction.Assortment:
                    message += "\nКл.як. : " + n.sort + "\nD, см : " + (dg != null ? dg.ToString() : n.diameter.ToString()) + "\nL, м : " + n.length;
                    break;
                case wfTypeProduction.Stack:
                    message += "\nH, м : " + n.height + "\nL, м : " + n.length + "\nW, м : " + n.width + "\nK : " + n.koef;
                    break;
                case wfTypeProduction.Whip:
                    message += "\nD, см : " + (dg != null ? dg.ToString() : n.diameter.ToString()) + "\nL, м : " + n.length + "\nРозряд : " + (hc != null ? hc.ToString() : String.Empty);
                    break;
            }
            // Four decimals: 1.23456 shows as "1.2346".
            message += "\nV, м3 : " + n.volume.ToString("0.0000");
            MessageBoxEx.Show(message);
        }

	}

}
