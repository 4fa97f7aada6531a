/*
 * Splits part of a stack into a new document line: the operator scans or types the stack's tag,
 * then a second tag for the part, enters the part's sizes in the stack panel and saves.
 * _parentLabel is the shared state that sets the phase: below zero, scanned barcodes go to the
 * stack lookup in ProcessLabel; once a stack is accepted they go to the tag checks in CheckLabel.
 * Saving builds a wfMoveNomenclature linked to the stack tag, puts it into the document's lines
 * and lowers the remaining volume shown in l_ResultV. ClearScreen returns the form to the first
 * phase.
 */
using System;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects;
using System.Collections.Generic;
using System.Linq;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using Resco.UIElements;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	public class wfMoveStackPartForm : wfBaseForm
	{
		/// <summary>
		/// The move document whose nomenclature array is read for line numbers, duplicate tags and
		/// already used volume, and which is replaced on each save.
		/// </summary>
		readonly wfMove _theDoc;
		/// <summary>
		/// -1 means no stack tag is accepted yet; ProcessLabel sets it to the scanned tag and
		/// ClearScreen resets it.
		/// </summary>
		long _parentLabel = -1;
		private System.ComponentModel.IContainer components = null;

		#region Компоненты
		private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnSave;
		private wfStackPanel stackPanel;
		DalvaTix.AppForestry.wfResco.wfUITextBox tbSource;
        Resco.UIElements.UITextBoxButton uiTextBoxButton1;
		private Resco.UIElements.UIGridPanel uiGridPanel1;
        DalvaTix.AppForestry.wfResco.wfUITextBox tbPart;
        Resco.UIElements.UITextBoxButton uiTextBoxButton2;
        private Resco.UIElements.UILabel l_Height;
		private Resco.UIElements.UILabel l_Length;
		private Resco.UIElements.UILabel l_Width;
		private Resco.UIElements.UILabel l_Koef;
		private Resco.UIElements.UILabel l_Volume;
		private Resco.UIElements.UILabel l_ResultV;
		#endregion

		#region Конструктор, обработчики событи
		public wfMoveStackPartForm(wfMove doc)
		{
			InitializeComponent();
			_theDoc = doc;
			// The panel's context collects the part's sizes; btn_Click reads its volume and koef
			// from here.
			stackPanel.DataContext = new wfMoveNomenclature();
			// When the panel gives focus away, the part field takes it with all its text selected,
			// so the next entry replaces the old tag.
			this.stackPanel.GiveAwayFocus = () => { tbPart.SelectionStart = 0; tbPart.SelectionLength = tbPart.Text.Length; tbPart.Focus(); };
		}

		private void Form_Activated(object sender, EventArgs e)
		{
			wfScannerManager.Init();
			// The handler is attached on each activation and removed on deactivation, so only the
			// visible form receives scans.
			wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
		}

		private void Form_Deactivate(object sender, EventArgs e)
		{
			wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
		}

		/// <summary>
		/// One handler serves both buttons, and the cast assumes only wfUIButton senders are wired
		/// to it.
		/// </summary>
		private void btn_Click(object sender, UIMouseEventArgs e)
		{
			wfUIButton btn = (wfUIButton)sender;
			if (btn == btnOK)
			{
				// Leaving with entered but unsaved part volume asks for confirmation; a zero
				// volume closes without asking.
				if ((stackPanel.volume == 0) || MessageBoxEx.ShowYesCancel("Існує незбережена інформація", true, new String[]{"Продовжити", "Відмінити"}))
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			if (btn == btnSave)
			{
				// Saving requires a stack tag that has been accepted, which sets _parentLabel and
				// puts a label into the grid context.
				if ((this._parentLabel < 1) || !(this.uiGridPanel1.DataContext is wfLabelRegistryChild))
				{
					MessageBoxEx.Show("Відскануйте першу бирку!", "Помилка!");
					return;
				}
				long i;
				try 
				{
                    // A part tag that cannot be parsed as a number is reported as a missing second
                    // scan.
                    i = long.Parse(tbPart.Text);
				}
				catch
				{
					MessageBoxEx.Show("Відскануйте другу бирку!", "Помилка!");
					return;
				}
				if (!CheckLabel(i)) return;
				// The grid context is the stack's latest registry record, set by ProcessLabel; the
				// panel context holds the part being saved.
				wfLabelRegistryChild label = (wfLabelRegistryChild)uiGridPanel1.DataContext;
				wfMoveNomenclature nomenclature = (wfMoveNomenclature)stackPanel.DataContext;
				// l_ResultV holds the stack's remaining volume as text, formatted "0.0000";
				// unparsable or empty text becomes 0, which then fails the check below.
				decimal vol_res = DecimalHelper.ParseOrDefault(l_ResultV.Text, 0);
				// A part must have a nonzero volume strictly less than what remains, so the stack
				// cannot be used up completely by one part. Example: 2.5000 remaining allows a
				// part of 2.4999 but rejects 2.5.
				if (nomenclature.volume == 0 || nomenclature.volume >= vol_res) 
				{
					MessageBoxEx.Show("Увага, невiрно введенi данi по розмiрам штабеля!", "Помилка!");
					return;
				}
				// A koef of exactly 1 is refused for a stack part even when the volume check has
				// passed.
				if (nomenclature.koef == 1)
				{
					MessageBoxEx.Show("Коефіцієнт для штабеля не може бути рівним одиниці");
					return;
				}
				// Remaining volume is updated on screen only after all checks pass. Example:
				// 2.5000 remaining minus a 0.7500 part shows 1.7500.
				l_ResultV.Text = (vol_res - nomenclature.volume).ToString("0.0000");
				// Line numbers continue from the highest existing line, so gaps left by deleted
				// lines are never reused; an empty document starts at 1.
				int line_no = 1;
				if (_theDoc.nomenclature.Length > 0)
					line_no = _theDoc.nomenclature.Max(n => n.line_no) + 1;
				// The new line takes breed and production from the stack record, uses the part tag
				// as its own number and keeps the stack tag in parent_label.
				nomenclature.parent_id = _theDoc.id;
				nomenclature.line_no = line_no;
				nomenclature.breed_id = label.breed_id;
				nomenclature.production_id = label.production_id;
				nomenclature.number = i;
				nomenclature.parent_label = _parentLabel;
				// The line is saved before the in-memory array is rebuilt, so a failing Save
				// leaves the array unchanged.
				nomenclature.Save();
				// теперь пополним массив накладной
				wfMoveNomenclature old_nomenclature = _theDoc.nomenclature.FirstOrDefault(n => n.number == this._parentLabel);
				// A line whose own number is the stack tag is deleted from storage and also left
				// out of the rebuilt array; the new part line is appended last.
				if (old_nomenclature != null) old_nomenclature.Delete();
				List<wfMoveNomenclature> aList = _theDoc.nomenclature.Where(n => n.number != this._parentLabel).ToList();
				aList.Add(nomenclature);
				_theDoc.nomenclature = aList.ToArray();
				// A fresh context is assigned before restoring koef, width and sort so the bound
				// controls refresh; width and sort stay locked to the stack's values for the next
				// part.
				stackPanel.DataContext = new wfMoveNomenclature(); // очистим контекст формы, чтоб элементы корректно обновились
				stackPanel.koef = nomenclature.koef;
				stackPanel.width = nomenclature.width;
				stackPanel.SetSort(nomenclature.sort);
				stackPanel.EnableWidth(false);
				stackPanel.EnableSort(false);
				// Production ids 59, 52 and 58 switch the panel with ChangeProduction(false);
				// every other id passes true. The same list appears in ProcessLabel and must be
				// kept in step with it.
				bool changeProduction = !((new[] { 59, 52, 58 }).Contains(nomenclature.production.id));
				stackPanel.ChangeProduction(changeProduction);
				// _parentLabel is kept, so further scans go to the part field and another part of
				// the same stack can be saved against the lowered remaining volume.
				tbPart.Text = "";
			}
		}

		/// <summary>
		/// Clicking a text box selects its whole text, so typing replaces the old tag.
		/// </summary>
		private void tb_Click(object sender, UIMouseEventArgs e)
		{
			UITextBox tb = (UITextBox)sender;
			tb.SelectionStart = 0;
			tb.SelectionLength = tb.Text.Length;
		}

		/// <summary>
		/// Only Enter acts, and text that is not a number is ignored without a message; the stack
		/// field runs the lookup, while the part field runs the tag checks and on success moves
		/// focus to the size panel.
		/// </summary>
		private void tb_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
			{
				UITextBox tb = (UITextBox)sender;
				long i;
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
		
		#region Рабочие методы
		/// <summary>
		/// Unlike Enter in the part field, a scanned part tag is only checked and focus does not
		/// move to the panel.
		/// </summary>
		public void BarcodeEventHandler()
		{
			string barcode = wfScannerManager.LastBarcode;
			wfDeviceManager.Vibrate(500);
			// Until a stack tag is accepted, scans go to the stack field; after that they go to
			// the part field.
			if (_parentLabel < 0)
				tbSource.Text = barcode;
			else 
				tbPart.Text = barcode;
			long i;
			try
			{
				i = long.Parse(barcode);
			}
			catch
			{
				return;
			}
			if (_parentLabel < 0)
				ProcessLabel(i);
			else 
				CheckLabel(i);
		}
		
		void ProcessLabel(long i)
		{
			string resultStr = "";
			bool fetchRequested;
			// A null result or a tag without registry records stops here, but the message appears
			// only when fetchRequested is true. The "D9" format pads the number to nine digits, so
			// 12345 is shown as 000012345.
			wfLabelRegistry master_label = wfLabelRegistry.FindLabel(i, out fetchRequested);
			if (master_label == null || master_label.labels.Length == 0)
			{
				if (fetchRequested) MessageBoxEx.Show("Бирку за № " + i.ToString("D9")
				                                  + " не знайдено в базi даних КПК");
				return;
			}
			else
			{
				// Only the latest registry record of the tag decides its type and sizes.
				var lastLabel = master_label.labels.OrderByDescending(s => s.reg_datetime).FirstOrDefault(); // ВЗЯТЬ ПОСЛЕДНЮЮ запись
				if (lastLabel.production.type == wfTypeProduction.Stack)
				{
					// The document's own check decides whether this stack may be used here and, on
					// refusal, fills resultStr with the reason shown below.
					if (_theDoc.CheckLabel(master_label, out resultStr)) // проведем контроль на использование бирки в документе
					{
						uiGridPanel1.DataContext = lastLabel;
						// Remaining volume is the stack volume minus the parts already in this
						// document that name this tag as their parent.
						l_ResultV.Text = (lastLabel.volume - _theDoc.nomenclature.Where(n => n.parent_label == i).Sum(n => n.volume)).ToString("0.0000");
						// The grid context and _parentLabel are both set here, and together they
						// satisfy the first check in Save.
						_parentLabel = i;
						stackPanel.koef = lastLabel.koef;
						stackPanel.width = lastLabel.width;
						stackPanel.SetSort(lastLabel.sort);
						stackPanel.EnableWidth(false);
						stackPanel.EnableSort(false);
						// This list of production ids must match the one in btn_Click.
						var changeProduction = !((new[] { 59, 52, 58 }).Contains(lastLabel.production.id));
						stackPanel.ChangeProduction(changeProduction);
						tbPart.Focus();
					}
					else
					{	
						// ClearScreen sets _parentLabel back to -1, so the next scan is again
						// taken as a stack tag.
						ClearScreen();
						MessageBoxEx.Show(resultStr);
					}
				}
				else
				{
					// A type missing from this switch leaves resultStr empty, and the message
					// shows only the request to choose a stack.
					switch (lastLabel.production.type)
					{
						case wfTypeProduction.Assortment:
							resultStr = "Бирка за № " + i.ToString("D9") + " вiдноситься до сортиментiв.\n";
							break;
						case wfTypeProduction.Package:
							resultStr = "Бирка за № " + i.ToString("D9") + " вiдноситься до партiй.\n";
							break;
						case wfTypeProduction.Whip:
							resultStr = "Бирка за № " + i.ToString("D9") + " вiдноситься до хлистiв.\n";
							break;
					}
					ClearScreen();
					MessageBoxEx.Show(resultStr + "Виберiть штабель!");
					return;
				}
			}
		}
		
		/// <summary>
		/// Reports the first failing rule only: the tag must be assigned to this device, still
		/// unused in the registry, and not already a line number in this document.
		/// </summary>
		bool CheckLabel(long i)
		{
			bool result = true;
			string str_error = "";
			if (!wfLabelAssignment.CheckLabel(i))
			{
				result = false;
				str_error = " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.";
			}
			else if (!wfLabelRegistry.CheckLabel(i))
			{
				result = false;
				str_error = " вже використана.\r\nВідскануйте наступну бирку.";
			}
			else if (_theDoc.nomenclature.Count(n => n.number == i) > 0)
			{
				result = false;
				str_error = " вже використана.\r\nВідскануйте наступну бирку.";
			}
			if (!result)
				MessageBoxEx.Show("Бирка за № " + i.ToString("D9")
				                  + str_error, "ДОВІДКА");
			return result;
		}
		
		/// <summary>
		/// Resets to the first-scan state and blanks the grid's value labels, which are picked out
		/// by the "l_" name prefix; the caption labels are left untouched.
		/// </summary>
		void ClearScreen()
		{
			// The grid's DataContext and both text fields are not cleared here; saving stays
			// blocked because _parentLabel is -1.
			_parentLabel = -1;
			foreach (var control in this.uiGridPanel1.Children)
			{
				if ((control is UILabel) && ((UILabel)control).Name.StartsWith("l_"))
					((UILabel)control).Text = "";
			}
		}

		/// <summary>
		/// The clear button on the stack field also resets the phase, so a different stack can be
		/// scanned.
		/// </summary>
		private void tbSource_ButtonClick(object sender, UITextBoxButtonEventArgs e)
		{
			ClearScreen();
		}
		#endregion

		#region Высгенеренный код
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The value labels bind to height, length, width, koef and volume of the grid's
		/// DataContext; l_ResultV has no binding and is set only in code. Their "l_" names are what
		/// ClearScreen relies on. Both text boxes share tb_KeyDown and tb_Click, only tbSource has
		/// a ButtonClick handler, and Activated and Deactivate attach and detach the scanner
		/// handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnSave = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.stackPanel = new DalvaTix.AppForestry.DataObjects.Documents.wfStackPanel();
            this.tbSource = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.l_Height = new Resco.UIElements.UILabel();
            this.l_Length = new Resco.UIElements.UILabel();
            this.l_Width = new Resco.UIElements.UILabel();
            this.l_Koef = new Resco.UIElements.UILabel();
            this.l_Volume = new Resco.UIElements.UILabel();
            this.l_ResultV = new Resco.UIElements.UILabel();
            this.tbPart = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiTextBoxButton2 = new Resco.UIElements.UITextBoxButton();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel7 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel8 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.stackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.btnSave);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ШТАБЕЛЬ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.stackPanel);
            this.uiPanel.Children.Add(uiLabel1);
            this.uiPanel.Children.Add(this.tbSource);
            this.uiPanel.Children.Add(this.uiGridPanel1);
            this.uiPanel.Children.Add(uiLabel2);
            this.uiPanel.Children.Add(this.tbPart);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 0, 0, 0, 60, 23);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "Бирка";
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 123, 0, 0, 60, 23);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 4;
            uiLabel2.Text = "Бирка";
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = false;
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Text = "H,\r\nм";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel4
            // 
            uiLabel4.AutoSize = false;
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 1;
            uiLabel4.Text = "L,\r\nм";
            uiLabel4.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = false;
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 2;
            uiLabel5.Text = "W,\r\nм";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel6
            // 
            uiLabel6.AutoSize = false;
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.TabIndex = 3;
            uiLabel6.Text = "K";
            uiLabel6.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel7
            // 
            uiLabel7.AutoSize = false;
            uiLabel7.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.TabIndex = 4;
            uiLabel7.Text = "V,\r\nм3";
            uiLabel7.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // uiLabel8
            // 
            uiLabel8.AutoSize = false;
            uiLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 22, 39);
            uiLabel8.Name = "uiLabel8";
            uiLabel8.TabIndex = 5;
            uiLabel8.Text = "V\r\nОст\r\nм3";
            uiLabel8.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 200, 275, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Black;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 274, 0, 0, 110, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Зберегти";
            this.btnSave.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // stackPanel
            // 
            this.stackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 156, 0, 0, 240, 78);
            this.stackPanel.Name = "stackPanel";
            // 
            // tbSource
            // 
            this.tbSource.BackColor = System.Drawing.Color.Black;
            this.tbSource.Buttons.Add(this.uiTextBoxButton1);
            this.tbSource.CaretColor = System.Drawing.Color.White;
            this.tbSource.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tbSource.ForeColor = System.Drawing.Color.White;
            this.tbSource.IsNumeric = true;
            this.tbSource.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 140, 0, 10, 0, 150, 30);
            this.tbSource.Name = "tbSource";
            this.tbSource.TabIndex = 2;
            this.tbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tbSource.ButtonClick += new Resco.UIElements.UITextBoxButtonEventHandler(this.tbSource_ButtonClick);
            this.tbSource.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Resco.UIElements.TextBoxAction.Clear;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.Clear;
            this.uiTextBoxButton1.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.VisibleWhenTextNotEmpty;
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiGridPanel1.Children.Add(uiLabel3, 0, 0);
            this.uiGridPanel1.Children.Add(uiLabel4, 2, 0);
            this.uiGridPanel1.Children.Add(uiLabel5, 4, 0);
            this.uiGridPanel1.Children.Add(uiLabel6, 0, 1);
            this.uiGridPanel1.Children.Add(uiLabel7, 2, 1);
            this.uiGridPanel1.Children.Add(uiLabel8, 4, 1);
            this.uiGridPanel1.Children.Add(this.l_Height, 1, 0);
            this.uiGridPanel1.Children.Add(this.l_Length, 3, 0);
            this.uiGridPanel1.Children.Add(this.l_Width, 5, 0);
            this.uiGridPanel1.Children.Add(this.l_Koef, 1, 1);
            this.uiGridPanel1.Children.Add(this.l_Volume, 3, 1);
            this.uiGridPanel1.Children.Add(this.l_ResultV, 5, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(23D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 32, 0, 0, 240, 86);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.TabIndex = 3;
            // 
            // l_Height
            // 
            this.l_Height.AutoSize = false;
            this.l_Height.BackColor = System.Drawing.Color.Black;
            this.l_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Height.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Height.ForeColor = System.Drawing.Color.White;
            this.l_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
            this.l_Height.Name = "l_Height";
            this.l_Height.TabIndex = 6;
            this.l_Height.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Length
            // 
            this.l_Length.AutoSize = false;
            this.l_Length.BackColor = System.Drawing.Color.Black;
            this.l_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Length.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Length.ForeColor = System.Drawing.Color.White;
            this.l_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
            this.l_Length.Name = "l_Length";
            this.l_Length.TabIndex = 7;
            this.l_Length.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Width
            // 
            this.l_Width.AutoSize = false;
            this.l_Width.BackColor = System.Drawing.Color.Black;
            this.l_Width.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Width.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Width.ForeColor = System.Drawing.Color.White;
            this.l_Width.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 51, 29);
            this.l_Width.Name = "l_Width";
            this.l_Width.TabIndex = 8;
            this.l_Width.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Koef
            // 
            this.l_Koef.AutoSize = false;
            this.l_Koef.BackColor = System.Drawing.Color.Black;
            this.l_Koef.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "koef", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Koef.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Koef.ForeColor = System.Drawing.Color.White;
            this.l_Koef.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
            this.l_Koef.Name = "l_Koef";
            this.l_Koef.TabIndex = 9;
            this.l_Koef.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Volume
            // 
            this.l_Volume.AutoSize = false;
            this.l_Volume.BackColor = System.Drawing.Color.Black;
            this.l_Volume.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Volume.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Volume.ForeColor = System.Drawing.Color.White;
            this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 48, 29);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 10;
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_ResultV
            // 
            this.l_ResultV.AutoSize = false;
            this.l_ResultV.BackColor = System.Drawing.Color.Black;
            this.l_ResultV.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_ResultV.ForeColor = System.Drawing.Color.White;
            this.l_ResultV.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 5, 0, 5, 51, 29);
            this.l_ResultV.Name = "l_ResultV";
            this.l_ResultV.TabIndex = 11;
            this.l_ResultV.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // tbPart
            // 
            this.tbPart.BackColor = System.Drawing.Color.Black;
            this.tbPart.Buttons.Add(this.uiTextBoxButton2);
            this.tbPart.CaretColor = System.Drawing.Color.White;
            this.tbPart.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tbPart.ForeColor = System.Drawing.Color.White;
            this.tbPart.IsNumeric = true;
            this.tbPart.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 119, 10, 0, 150, 30);
            this.tbPart.Name = "tbPart";
            this.tbPart.TabIndex = 5;
            this.tbPart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tbPart.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Resco.UIElements.TextBoxAction.Clear;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton2.StateIcon = Resco.UIElements.StateIcon.Clear;
            this.uiTextBoxButton2.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.VisibleWhenTextNotEmpty;
            // 
            // wfMoveStackPartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfMoveStackPartForm";
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.stackPanel.ResumeLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
