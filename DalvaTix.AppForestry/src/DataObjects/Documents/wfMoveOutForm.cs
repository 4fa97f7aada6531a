/*
 * Edits a move-out document: grid lines are filtered to one production type, label numbers can be
 * scanned or typed to add or find lines, the selected line can be deleted or marked as a
 * violation, and the OK button runs a chain of dialogs to finish. Setting `filter` rebuilds the
 * grid columns and caption, then calls `MyRefresh`, which redraws the grid from
 * `_theDoc.nomenclature`. `ProcessLabel` finds or creates a line and then switches `filter` to
 * that line's type. The scanner handler is subscribed only while the form is active. `Form_Load`
 * picks the first line's type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Forms;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	using Resco.Controls.MessageBox;

	public partial class wfMoveOutForm : Form
	{
		#region Fields

		/// <summary>
		/// All grid rows, totals, additions and deletions go through this document's `nomenclature`
		/// array.
		/// </summary>
		private readonly wfMoveOut _theDoc;
		/// <summary>
		/// False sorts by number descending, which is the default; clicking a number column header
		/// flips it.
		/// </summary>
		private bool _sorting;
		/// <summary>
		/// Becomes false for good once the user picks "don't ask again" (answer index 2) in
		/// `ProcessLabel`.
		/// </summary>
		private bool _askUser = true;
		/// <summary>
		/// Holds "doctype № docnum" keys already asked about, so each base document prompts at most
		/// once.
		/// </summary>
		readonly List<string> _baseDocList = new List<string>();

		private wfTypeProduction _filter;
		/// <summary>
		/// The setter first removes each optional column that is present (Index &gt; -1), so
		/// re-adding never duplicates one. It then adds the set for the type. A type not in the
		/// switch leaves only the four fixed columns and the old caption. The setter always
		/// refreshes, even when the value is unchanged.
		/// </summary>
		private wfTypeProduction filter
		{
			get { return _filter; }
			set
			{
				_filter = value;
				if (columnD.Index > -1) smartGrid1.Columns.Remove(columnD);
				if (columnPriceGroup.Index > -1) smartGrid1.Columns.Remove(columnPriceGroup);
				if (columnH.Index > -1) smartGrid1.Columns.Remove(columnH);
				if (columnL.Index > -1) smartGrid1.Columns.Remove(columnL);
				if (columnW.Index > -1) smartGrid1.Columns.Remove(columnW);
				if (columnK.Index > -1) smartGrid1.Columns.Remove(columnK);
				if (columnV.Index > -1) smartGrid1.Columns.Remove(columnV);
				if (columnR.Index > -1) smartGrid1.Columns.Remove(columnR);
				if (columnS.Index > -1) smartGrid1.Columns.Remove(columnS);
				switch (value)
				{
					case wfTypeProduction.Package:
						smartGrid1.Columns.Add(columnD);
						smartGrid1.Columns.Add(columnL);
						smartGrid1.Columns.Add(columnPriceGroup);
						smartGrid1.Columns.Add(columnV);
						smartGrid1.Columns.Add(columnS);
						l_Caption.Text = "ПАРТІЇ";
						break;
					case wfTypeProduction.Assortment:
						smartGrid1.Columns.Add(columnD);
						smartGrid1.Columns.Add(columnL);
						smartGrid1.Columns.Add(columnPriceGroup);
						smartGrid1.Columns.Add(columnV);
						smartGrid1.Columns.Add(columnS);
						l_Caption.Text = "СОРТИМЕНТИ";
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
						smartGrid1.Columns.Add(columnD);
						smartGrid1.Columns.Add(columnV);
						smartGrid1.Columns.Add(columnL);
						l_Caption.Text = "ХЛИСТИ";
						break;
				}
				MyRefresh();
			}
		}

		#endregion

		/// <summary>
		/// Shows only lines whose production type equals `_filter`; for numbers 5, 12, 7 the
		/// default order is 12, 7, 5. Totals get the whole unfiltered document.
		/// </summary>
		void MyRefresh()
		{
			var nomenclatures = _theDoc.nomenclature.Where(n => n.production.type == _filter).ToArray();
			smartGrid1.DataSource = _sorting
				? nomenclatures.OrderBy(a => a.number).ToArray()
				: nomenclatures.OrderByDescending(a => a.number).ToArray();
			smartGrid1.Refresh();
			wfTotals1.content = _theDoc.nomenclature;
		}

		public wfMoveOutForm(wfMoveOut doc)
		{
			_theDoc = doc;
			InitializeComponent();
		}

		/// <summary>
		/// Dispatches on the sender's `Name`, so the names set in the designer must match these
		/// cases.
		/// </summary>
		private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			wfTypeProduction production;
			int step;
			switch (((wfUIButton)sender).Name)
			{
				case "btnType":
					{
						// Changing the accounting type is refused once a batch line exists.
						if (_theDoc.nomenclature.Any(z => z.IsBatch))
						{
							MessageBoxEx.Show("В документі вже є партія");
							return;
						}
						production = wfTypeProduction.Assortment;
						step = 1;
						// Step machine. Step 1: OK with Stack goes to step 2; OK with any other
						// type goes to 4 (done); cancel goes to 0 (abort). Step 2: the flag leads
						// to step 3, otherwise done; cancel returns to step 1. Step 3 always
						// finishes.
						while (step > 0 && step < 4)
						{
							switch (step)
							{
								case 1:
									{
										var typeChoice = new wfProductionTypeChoice(typeof(wfMoveOut));
										if (typeChoice.ShowDialog() == DialogResult.OK)
										{
											production = typeChoice.Result;
											if (production == wfTypeProduction.Stack) step++;
											else step = 4;
										}
										else step--;
										typeChoice.Dispose();
									}
									break;
								case 2:
									{
										var frm = new wfStackPartForm();
										if (frm.ShowDialog() == DialogResult.OK)
										{
											if (frm.partFalg) step++;
											else step = 4;
										}
										else step--;
										frm.Dispose();
									}
									break;
								case 3:
									{
										var frm = new wfMoveOutStackPart(_theDoc);
										frm.ShowDialog();
										frm.Dispose();
										step = 4;
									}
									break;
							}
						}
						// Cancelling at step 1 on an empty document deletes the document and
						// closes the form with Cancel; a non-empty document stays open unchanged.
						if (step > 0)
							filter = production;
						else
						{
							if (_theDoc.nomenclature.Length == 0)
							{
								DialogResult = DialogResult.Cancel;
								_theDoc.Delete();
								Close();
							}
						}
					}
					break;
				// Steps are store type, then destination, then TTN; cancel at any step goes back
				// one step, and cancel at step 1 leaves the form open.
				case "btnOK":
					// ввод расхода
					{
						Objects.Enumerations.wfTypeStore typeStore = Objects.Enumerations.wfTypeStore.Other;
						step = 1;
						while (step > 0 && step < 4)
						{
							switch (step)
							{
								case 1:
									bool isBatch = _theDoc.nomenclature.Any(x => x.IsBatch);
									var whereFrm = new wfMoveOutStore_Choice(isBatch);
									if (whereFrm.ShowDialog() == DialogResult.OK)
									{
										typeStore = whereFrm.Result;
										step++;
									}
									else step--;
									whereFrm.Dispose();
									break;
								case 2:
									wfBaseForm choice;
									// For own needs, the destination comes from the catalog and
									// the subdivision is the device's own; otherwise it is the
									// chosen store and that store's `owner_id`.
									if (typeStore == Objects.Enumerations.wfTypeStore.OwnNeeds)
										choice = new wfCatalogChoice(typeof (wfOwnNeeds), "Власнi потреби");
									else
										choice = new wfStoreChoice(typeStore, "ВИВЕЗЕННЯ", false, _theDoc.store_id);
									if (choice.ShowDialog() == DialogResult.OK)
									{
										if (typeStore == Objects.Enumerations.wfTypeStore.OwnNeeds)
										{
											_theDoc.destination = ((wfCatalogChoice)choice).Result;
											_theDoc.subdiv_to_id = wfSystem.mySubDivision.id;
										}
										else
										{
											_theDoc.destination = ((wfStoreChoice)choice).Result;
											_theDoc.subdiv_to_id = ((wfStoreChoice)choice).Result.owner_id;
										}
										step++;
									}
									else step--;
									choice.Dispose();
									break;
								case 3:
									var ttnFrm = new wfTTNForm(_theDoc, _theDoc.ttn);
									if (ttnFrm.ShowDialog() == DialogResult.OK) step++;
									else step--;
									ttnFrm.Dispose();
									break;
							}
						}
						if (step > 0)
						{
							DialogResult = DialogResult.OK;
							Close();
						}
						break;
					}
				// Toggles the active row between Violation and WithoutViolation; header rows and
				// other row types are ignored.
				case "btnViolation":
					// Установка обмеров вне категорий
					if (smartGrid1.ActiveRowIndex > -1)
					{
						var row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
						if (row.IsHeader || (!(row.Data is wfMoveOutNomenclature)))
							break;
						var nomenclature = (wfMoveOutNomenclature)row.Data;
						nomenclature.status = nomenclature.status == wfProductionStatus.Violation
							? wfProductionStatus.WithoutViolation
							: wfProductionStatus.Violation;
						MyRefresh();
					}
					break;
				case "btnDel":
					if (smartGrid1.ActiveRowIndex > -1)
					{
						var row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
						if (row.IsHeader || (!(row.Data is wfMoveOutNomenclature)))
							break;
						var docLine = (wfMoveOutNomenclature)row.Data;
						docLine.Delete();
						// Removes every line with the deleted line's number, then clears the
						// selection before redrawing.
						_theDoc.nomenclature = _theDoc.nomenclature.Where(n => n.number != docLine.number).ToArray();
						smartGrid1.ActiveRowIndex = -1;
						MyRefresh();
					}
					break;
			}
		}

		/// <summary>
		/// Any column whose `DataMember` ends with "number" toggles the sort order; this includes
		/// the label column bound to "str_number". Other headers switch their column between Resize
		/// and Percent sizing.
		/// </summary>
		private void smartGrid1_HeaderClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
		{
			Resco.Controls.SmartGrid.Column col = e.Cell.Column;
			if (col.DataMember.EndsWith("number"))
				{
					_sorting = !_sorting;
					MyRefresh();
				}
				else
					col.AutoSizeColumnMode = col.AutoSizeColumnMode == Resco.Controls.SmartGrid.AutoSizeColumnMode.Resize
						? Resco.Controls.SmartGrid.AutoSizeColumnMode.Percent
						: Resco.Controls.SmartGrid.AutoSizeColumnMode.Resize;
		}

		/// <summary>
		/// Runs when the scanner raises its event, and only while subscribed in `Form_Activated`.
		/// </summary>
		public void BarcodeEventHandler()
		{
			tb_Scan.Text = wfScannerManager.LastBarcode;
			wfDeviceManager.Vibrate(500);
			try
			{
				// Text that will not parse as a number is ignored silently; an error from
				// ProcessLabel is shown to the user.
				long labelNom = long.Parse(tb_Scan.Text);
				// дополнение документа штабелем запаса
				ProcessLabel(labelNom);
			}
			catch (FormatException) { /*ошибка преобразования*/}
			catch (OverflowException) { /*ошибка преобразования*/}
			catch (Exception ex) { MessageBoxEx.Show(ex.Message); }
		}

		/// <summary>
		/// Lookup order: a line whose number equals the label; then a line whose `parent_label`
		/// equals it, which shows a parts message but is still selected; otherwise the label
		/// registry.
		/// </summary>
		private void ProcessLabel(long labelId)
		{
			wfNomenclature docLine = _theDoc.nomenclature.FirstOrDefault(n => n.number == labelId);
			if (docLine == null)
			{
				docLine = _theDoc.nomenclature.FirstOrDefault(n => n.parent_label == labelId);
				if (docLine == null)
				{
					bool fetchRequested;
					var theLabels = wfLabelRegistry.FindLabel(labelId, out fetchRequested);
					if ((theLabels == null)
						|| (theLabels.labels.Length == 0))
					{
						// A label that is not found is reported only when fetchRequested is true.
						// Otherwise it is dropped without a message.
						if (fetchRequested) MessageBoxEx.Show(string.Format("Бирку за № {0:D9} не знайдено в базi даних КПК", labelId));
						return;
					}
					// A batch already in the document blocks any new label.
					if (_theDoc.nomenclature.Any(x => x.IsBatch))
					{
						MessageBoxEx.Show("В документі вже є партія");
						return;
					}
					// A Package-type label is accepted only into an empty document.
					if ((theLabels.GetLastNotRemovedChild().AccountingTypeEnum == wfTypeProduction.Package)
						&& _theDoc.nomenclature.Any())
					{
						MessageBoxEx.Show("В документі вже є бирки з іншим типом обліку");
						return;
					}
					string message;
					// On failure, `message` is shown only when non-empty.
					if (_theDoc.CheckLabel(theLabels, out message))
					{
						if (_askUser)
						{
							// The prompt key comes from the newest history entry by
							// `reg_datetime`.
							var lastLabelFromBaseDoc = theLabels.history.OrderByDescending(h => h.reg_datetime).FirstOrDefault();
							var baseDoc = lastLabelFromBaseDoc.doctype + " № " + lastLabelFromBaseDoc.docnum;
							if (!_baseDocList.Contains(baseDoc))
							{
								// Index 0 adds one label; index 1 loads the whole base document
								// and, if `FillDoc` succeeds, selects its last line; index 2 stops
								// future prompts. In any other case `docLine` stays null and the
								// newest label record is added below.
								var mbAnswer = wfMessageBoxEx.ShowList("?", new[] { "Додати ОДНУ бирку", "Завантажити весь документ", "Більше не запитувати" }, 30);
								_askUser = (mbAnswer != 2);
								if ((mbAnswer == 1) &&
									_theDoc.FillDoc(theLabels))
									docLine = _theDoc.nomenclature[_theDoc.nomenclature.Length - 1];
								_baseDocList.Add(baseDoc);
							}
						}
						if (docLine == null)
							docLine = _theDoc.AddNewRow(theLabels.labels.OrderByDescending(lrc => lrc.reg_datetime).FirstOrDefault());
					}
					else
					{
						if (!string.IsNullOrEmpty(message)) MessageBoxEx.Show(message);
						return;
					}
				}
				else
					MessageBoxEx.Show(string.Format("Штабель за № {0} вже вивозиться частинами", labelId));
			}
			// дополнительные действия: установка фильтра и позиционирование курсора
			if (filter != docLine.production.type) filter = docLine.production.type;
			else MyRefresh();
			for (int i = 0; i < smartGrid1.Rows.Count; i++)
				if (ReferenceEquals(smartGrid1.Rows[i].Data, docLine))
				{
					smartGrid1.ActiveRowIndex = i;
					break;
				}
			smartGrid1.ScrollHPos = 0;
		}

		/// <summary>
		/// Selects all text so the next typed number replaces the old one.
		/// </summary>
		private void tb_Scan_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			tb_Scan.SelectionStart = 0;
			tb_Scan.SelectionLength = tb_Scan.Text.Length;
		}

		/// <summary>
		/// Enter parses and processes the typed number just as the scanner path does.
		/// </summary>
		private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
				try
				{
					long labelNom = long.Parse(tb_Scan.Text);
					// дополнение документа штабелем запаса
					ProcessLabel(labelNom);
				}
				catch (FormatException) { /*ошибка преобразования*/}
				catch (OverflowException) { /*ошибка преобразования*/}
				catch (Exception ex) { MessageBoxEx.Show(ex.Message); }
		}

		/// <summary>
		/// Activation re-initialises the scanner and subscribes; deactivation unsubscribes, so only
		/// the active form receives barcodes.
		/// </summary>
		private void Form_Activated(object sender, EventArgs e)
		{
			wfScannerManager.Init();
			wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
		}

		private void Form_Deactivate(object sender, EventArgs e)
		{
			wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
		}

		/// <summary>
		/// Violation lines use the darker style when the cell is selected and the lighter style
		/// otherwise; all other cells keep the grid defaults.
		/// </summary>
		private void smartGrid1_CustomizeCell(object sender, Resco.Controls.SmartGrid.CustomizeCellEventArgs e)
		{
			if ((!e.Cell.Row.IsHeader)
				&& (e.Cell.Row.Data is wfMoveOutNomenclature))
			{
				var lineErr = (wfMoveOutNomenclature)e.Cell.Row.Data;
				// Подкрашиваем ячейки с габаритами за пределами объема
				if (lineErr.status == wfProductionStatus.Violation)
				{
					e.Cell.Style = e.Cell.Selected ? violationStyle2 : violationStyle1;
					return;
				}
			}
		}

		/// <summary>
		/// With an empty document no filter is set here, so the grid gets no data source until a
		/// type is chosen or a label is processed.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			if (_theDoc.nomenclature.Length > 0) filter = _theDoc.nomenclature[0].production.type;
		}
	}
}
