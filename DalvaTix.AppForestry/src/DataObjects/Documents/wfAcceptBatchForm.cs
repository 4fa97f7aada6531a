/*
 * Form for entering one batch line of an acceptance document: a tag number, a product, a species,
 * a quality class and a length. Both public constructors put the line in Result and bind the panel
 * to it, either by building a fresh line through CreateNewLine or by loading an existing one.
 * Tapping a box opens a picker that sets the matching entry on Result. The forward button, or
 * Enter, runs CheckLabel and the remaining rules and closes with OK only when all pass; back
 * closes with Cancel. Barcode scans reach the form only while it is active.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using Resco.Drawing;
using Resco.UIElements;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	public class wfAcceptBatchForm : wfBaseForm
	{
		/// <summary>
		/// Numeric tag box whose trimmed text is what CheckLabel parses; it is made read-only when
		/// an existing line is opened.
		/// </summary>
		private wfUITextBox tb_WoodLabel;
		private UITextBox tb_Production;
		private UITextBox tb_Breed;
		private wfUIButton btnBack;
		private wfUIButton btnForward;
		private wfUITextBox wfUITextBox1;
		private UITextBox tb_Sort;
		private UITextBox uiTextBox1;
		private UITextBox uiTextBox2;
		private UITextBox uiTextBox3;
		private wfUITextBox tb_Length;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both public constructors chain here through this(), so every control exists before they
		/// fill it.
		/// </summary>
		private wfAcceptBatchForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tb_WoodLabel = new DalvaTix.AppForestry.wfResco.wfUITextBox();
			this.tb_Production = new Resco.UIElements.UITextBox();
			this.tb_Breed = new Resco.UIElements.UITextBox();
			this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnForward = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.wfUITextBox1 = new DalvaTix.AppForestry.wfResco.wfUITextBox();
			this.uiTextBox1 = new Resco.UIElements.UITextBox();
			this.uiTextBox2 = new Resco.UIElements.UITextBox();
			this.tb_Sort = new Resco.UIElements.UITextBox();
			this.uiTextBox3 = new Resco.UIElements.UITextBox();
			this.tb_Length = new DalvaTix.AppForestry.wfResco.wfUITextBox();
			Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
			this.uiMainPanelControl.SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiMainPanelControl
			// 
			this.uiMainPanelControl.Children.Add(this.btnBack);
			this.uiMainPanelControl.Children.Add(this.btnForward);
			this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
			// 
			// uiCaption
			// 
			this.uiCaption.Text = "ПАРТІЯ";
			// 
			// uiPanel
			// 
			this.uiPanel.Children.Add(uiLabel4);
			this.uiPanel.Children.Add(uiLabel1);
			this.uiPanel.Children.Add(uiLabel2);
			this.uiPanel.Children.Add(uiLabel3);
			this.uiPanel.Children.Add(this.tb_WoodLabel);
			this.uiPanel.Children.Add(this.tb_Production);
			this.uiPanel.Children.Add(this.tb_Breed);
			this.uiPanel.Children.Add(uiLabel5);
			this.uiPanel.Children.Add(uiLabel6);
			this.uiPanel.Children.Add(this.tb_Sort);
			this.uiPanel.Children.Add(this.tb_Length);
			// 
			// uiLabel4
			// 
			uiLabel4.AutoSize = false;
			uiLabel4.BorderThickness = 1;
			uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.HStretch, Resco.UIElements.VAlignment.Top, 0, 15, 0, 0, 240, 2);
			uiLabel4.Name = "l_line";
			uiLabel4.TabIndex = 2;
			// 
			// uiLabel1
			// 
			uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 59, 0, 0, 73, 17);
			uiLabel1.Name = "uiLabel1";
			uiLabel1.TabIndex = 3;
			uiLabel1.Text = "Продукцiя";
			// 
			// uiLabel2
			// 
			uiLabel2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 26, 27, 0, 0, 52, 17);
			uiLabel2.Name = "uiLabel2";
			uiLabel2.TabIndex = 4;
			uiLabel2.Text = "Порода";
			// 
			// uiLabel3
			// 
			uiLabel3.AutoSize = false;
			uiLabel3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 5, 0, 0, 4, 60, 30);
			uiLabel3.Name = "uiLabel3";
			uiLabel3.TabIndex = 5;
			uiLabel3.Text = "Бирка";
			uiLabel3.TextAlignment = Resco.Drawing.Alignment.TopLeft;
			// 
			// uiLabel5
			// 
			uiLabel5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 8, 93, 0, 0, 69, 17);
			uiLabel5.Name = "uiLabel4";
			uiLabel5.TabIndex = 3;
			uiLabel5.Text = "Кл. якості";
			// 
			// uiLabel6
			// 
			uiLabel6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 50, 127, 0, 0, 26, 17);
			uiLabel6.Name = "uiLabel5";
			uiLabel6.TabIndex = 3;
			uiLabel6.Text = "L, м";
			// 
			// tb_WoodLabel
			// 
			this.tb_WoodLabel.BackColor = System.Drawing.Color.Black;
			this.tb_WoodLabel.CaretColor = System.Drawing.Color.White;
			this.tb_WoodLabel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.tb_WoodLabel.ForeColor = System.Drawing.Color.White;
			this.tb_WoodLabel.IsNumeric = true;
			this.tb_WoodLabel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 140, 0, 5, 5, 168, 30);
			this.tb_WoodLabel.Name = "tb_WoodLabel";
			this.tb_WoodLabel.TabIndex = 10;
			this.tb_WoodLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_WoodLabel.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
			// 
			// tb_Production
			// 
			this.tb_Production.BackColor = System.Drawing.Color.Black;
			this.tb_Production.CaretColor = System.Drawing.Color.White;
			this.tb_Production.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.tb_Production.ForeColor = System.Drawing.Color.White;
			this.tb_Production.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 53, 5, 0, 152, 30);
			this.tb_Production.Name = "tb_Production";
			this.tb_Production.ReadOnly = true;
			this.tb_Production.TabIndex = 2;
			this.tb_Production.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Production.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
			// 
			// tb_Breed
			// 
			this.tb_Breed.BackColor = System.Drawing.Color.Black;
			this.tb_Breed.CaretColor = System.Drawing.Color.White;
			this.tb_Breed.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.tb_Breed.ForeColor = System.Drawing.Color.White;
			this.tb_Breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 140, 20, 5, 0, 152, 30);
			this.tb_Breed.Name = "tb_Breed";
			this.tb_Breed.ReadOnly = true;
			this.tb_Breed.TabIndex = 1;
			this.tb_Breed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Breed.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
			// 
			// btnBack
			// 
			this.btnBack.BackColor = System.Drawing.Color.Black;
			this.btnBack.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
			this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 267, 0, 0, 50, 44);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 2;
			this.btnBack.TabStop = false;
			this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
			// 
			// btnForward
			// 
			this.btnForward.BackColor = System.Drawing.Color.Black;
			this.btnForward.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
			this.btnForward.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 144, 258, 0, 0, 50, 44);
			this.btnForward.Name = "btnForward";
			this.btnForward.TabIndex = 3;
			this.btnForward.TabStop = false;
			this.btnForward.Click += new Resco.UIElements.UIMouseEventHandler(this.Button_Click);
			// 
			// wfUITextBox1
			// 
			this.wfUITextBox1.BackColor = System.Drawing.Color.Black;
			this.wfUITextBox1.CaretColor = System.Drawing.Color.White;
			this.wfUITextBox1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.wfUITextBox1.ForeColor = System.Drawing.Color.White;
			this.wfUITextBox1.IsNumeric = true;
			this.wfUITextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 140, 0, 109, -94, 168, 30);
			this.wfUITextBox1.Name = "wfUITextBox1";
			this.wfUITextBox1.TabIndex = 10;
			// 
			// uiTextBox1
			// 
			this.uiTextBox1.BackColor = System.Drawing.Color.Black;
			this.uiTextBox1.CaretColor = System.Drawing.Color.White;
			this.uiTextBox1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.uiTextBox1.ForeColor = System.Drawing.Color.White;
			this.uiTextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 99, -39, 0, 152, 30);
			this.uiTextBox1.Name = "uiTextBox1";
			this.uiTextBox1.ReadOnly = true;
			this.uiTextBox1.TabIndex = 2;
			// 
			// uiTextBox2
			// 
			this.uiTextBox2.BackColor = System.Drawing.Color.Black;
			this.uiTextBox2.CaretColor = System.Drawing.Color.White;
			this.uiTextBox2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.uiTextBox2.ForeColor = System.Drawing.Color.White;
			this.uiTextBox2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 99, -39, 0, 152, 30);
			this.uiTextBox2.Name = "uiTextBox2";
			this.uiTextBox2.ReadOnly = true;
			this.uiTextBox2.TabIndex = 2;
			// 
			// tb_Sort
			// 
			this.tb_Sort.BackColor = System.Drawing.Color.Black;
			this.tb_Sort.CaretColor = System.Drawing.Color.White;
			this.tb_Sort.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.tb_Sort.ForeColor = System.Drawing.Color.White;
			this.tb_Sort.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 83, 86, 5, 0, 152, 30);
			this.tb_Sort.Name = "tb_Sort";
			this.tb_Sort.ReadOnly = true;
			this.tb_Sort.TabIndex = 11;
			this.tb_Sort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Sort.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
			// 
			// uiTextBox3
			// 
			this.uiTextBox3.BackColor = System.Drawing.Color.Black;
			this.uiTextBox3.CaretColor = System.Drawing.Color.White;
			this.uiTextBox3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.uiTextBox3.ForeColor = System.Drawing.Color.White;
			this.uiTextBox3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.HStretch, Resco.UIElements.VAlignment.Center, 75, 0, -45, -94, 210, 30);
			this.uiTextBox3.Name = "uiTextBox3";
			this.uiTextBox3.ReadOnly = true;
			this.uiTextBox3.TabIndex = 3;
			// 
			// tb_Length
			// 
			this.tb_Length.BackColor = System.Drawing.Color.Black;
			this.tb_Length.CaretColor = System.Drawing.Color.White;
			this.tb_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.tb_Length.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.tb_Length.ForeColor = System.Drawing.Color.White;
			this.tb_Length.IsNumeric = true;
			this.tb_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 83, 119, 0, 0, 152, 30);
			this.tb_Length.Name = "tb_Length";
			this.tb_Length.NumScale = 2;
			this.tb_Length.TabIndex = 12;
			this.tb_Length.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
			// 
			// wfAcceptBatchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Name = "wfAcceptBatchForm";
			this.Deactivate += new System.EventHandler(this.Form_Deactivate);
			this.Activated += new System.EventHandler(this.Form_Activated);
			this.uiMainPanelControl.ResumeElementLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Its nomenclature array is read for the next line number and for duplicate tags; this
		/// form never adds Result to it.
		/// </summary>
		private readonly wfAccept _theDoc;
		/// <summary>
		/// The line shown on screen: pickers set its breed, production and sort, CheckLabel sets
		/// its number, and tb_Length writes its length through the "length" binding.
		/// </summary>
		public wfAcceptNomenclature Result;
		/// <summary>
		/// Set to Package by both constructors; it filters the product picker and decides whether
		/// species groups are offered.
		/// </summary>
		private readonly wfTypeProduction _typeProd;
		private readonly bool _isEdit;

		public wfAcceptBatchForm(wfAccept doc) : this()
		{
			_theDoc = doc;
			_typeProd = wfTypeProduction.Package;
			_isEdit = false;
			// Runs after _theDoc is set, because it reads the document's id and lines.
			CreateNewLine();
		}

		/// <summary>
		/// Opens an existing line. The tag box is read-only, so only product, species, class and
		/// length can change.
		/// </summary>
		public wfAcceptBatchForm(wfAccept doc, wfAcceptNomenclature line) : this()
		{
			_theDoc = doc;
			_typeProd = wfTypeProduction.Package;
			_isEdit = false;
			Result = line;
			tb_Breed.Text = line.breed.display_name;
			tb_Length.Text = line.length.ToString();
			tb_Production.Text = line.production.name;
			tb_Sort.Text = line.sort.display_name;
			tb_WoodLabel.Text = line.number.ToString();
			tb_WoodLabel.ReadOnly = true;
			// Rebinding the panel makes tb_Length edit this line's length directly.
			uiPanel.DataContext = Result;
		}

		private void CreateNewLine()
		{
			int lineNo = 0;
			// The new line number is one past the highest line_no on the document, or 1 when the
			// document has no lines yet.
			if (_theDoc.nomenclature.Length > 0) lineNo = _theDoc.nomenclature.Max(dt => dt.line_no);

			// parent_id ties the line to the document; line_no is 1 for an empty document.
			var line = new wfAcceptNomenclature {parent_id = _theDoc.id, line_no = lineNo + 1};

			// When a line already exists, the new line copies its product, species, class and
			// sizes so a run of similar logs needs only a new tag.
			if (Result != null)
			{
				line.breed_id = Result.breed_id;
				line.production_id = Result.production_id;
				line.sort_id = Result.sort_id;
				line.diameter = Result.diameter;
				line.length = Result.length;
				line.height = Result.height;
				line.width = Result.width;
				line.koef = Result.koef;
				line.volume = Result.volume;
				line.stack_volume = Result.stack_volume;
				line.height_class_id = Result.height_class_id;
				// The next tag is suggested as the previous one plus one, padded to nine digits;
				// for example 123 becomes "000000124".
				tb_WoodLabel.Text = (Result.number + 1).ToString("D9");
			}
			else
			{
				// -1 marks product, species and class as not chosen, so the forward button refuses
				// to close until they are picked.
				line.breed_id = -1;
				// Only Whip production fills the product in advance and locks its box; this form
				// is always built with Package.
				if (_typeProd == wfTypeProduction.Whip)
				{
					// The first product stored with this production type is taken.
					var xProd = wfSqlManager.DataStore.Select<wfProduction>("type", _typeProd).FirstOrDefault();
					if (xProd != null)
					{
						line.production = xProd;
						tb_Production.Text = xProd.name;
						tb_Production.Enabled = false;
					}
					else line.production_id = -1;
				}
				else line.production_id = -1;
				line.sort_id = -1;
				line.height_class_id = -1;
			}

			Result = line;
			// Binding here makes the length box write into the new line rather than any previous
			// one.
			uiPanel.DataContext = line;
		}

		private bool CheckLabel()
		{
			long newNumber;
			try
			{
				// long.Parse throws on empty text, non-digit characters or a value too large for a
				// long, and the bare catch treats all three as a missing scan; "000000124" parses
				// to 124.
				newNumber = long.Parse(tb_WoodLabel.Text.Trim());
			}
			catch
			{
				MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
				return false;
			}
			// Zero and negative numbers are treated like unparsable text: both ask for a new scan.
			if (newNumber <= 0)
			{
				MessageBoxEx.Show("Відскануйте бирку!", "Помилка!");
				return false;
			}

			bool result = true;
			string msg = "";
			// Compared by number against every line already on the document, the edited line
			// included.
			var fnd = _theDoc.nomenclature.FirstOrDefault(n => n.number == newNumber);
			// A tag already on this document is rejected unless it is the line being edited, so
			// re-saving an edited line with its own tag still passes.
			if ((fnd != null) && (!ReferenceEquals(fnd, Result)))
			{
				result = false;
				msg = " вже використана.\r\nВідскануйте наступну бирку.";
			}
			else if (!wfLabelRegistry.CheckLabel(newNumber))
			{
				result = false;
				msg = " вже використана.\r\nВідскануйте наступну бирку.";
			}
			else if (!wfLabelAssignment.CheckLabel(newNumber))
			{
				result = false;
				msg = " не занесена в реєстр даного КПК.\r\nПрив’яжіть нумерацію бирок до КПК в центральному рівні Системи.";
			}

			// The parsed tag is written to Result only after all three checks pass, so a rejected
			// scan leaves the line's number unchanged.
			if (result)
				Result.number = newNumber;
			else
				MessageBoxEx.Show("Бирка за № " + newNumber + msg, "ДОВІДКА");
			return result;
		}

		/// <summary>
		/// Selecting the whole tag text lets the next typed input replace it.
		/// </summary>
		public void TakeFocus()
		{
			tb_WoodLabel.SelectionStart = 0;
			tb_WoodLabel.SelectionLength = tb_WoodLabel.Text.Length;
			tb_WoodLabel.Focus();
		}

		private void Button_Click(object sender, UIMouseEventArgs e)
		{
			// Only btnBack and btnForward are wired to this handler.
			var clc = (UIButton) sender;
			if (clc == btnForward)
			{
				// Checks run in screen order and stop at the first failure, so the worker sees one
				// message at a time.
				if (!CheckLabel()) return;
				if (Result.production == null)
				{
					MessageBoxEx.Show("Виберіть тип продукції!", "Помилка!");
					return;
				}
				if (Result.breed == null)
				{
					MessageBoxEx.Show("Виберіть породу!", "Помилка!");
					return;
				}
				if (Result.sort == null)
				{
					MessageBoxEx.Show("Виберіть клас якості деревини!", "Помилка!");
					return;
				}
				// Catches a length left at zero, for example a new line whose length box was never
				// filled.
				if (Result.length <= 0)
				{
					MessageBoxEx.Show("Введіть довжину", "Помилка!");
					return;
				}
				// Only quality classes C and D can be booked as a batch; the check runs on
				// sort.name, not on the display name.
				if (Result.sort.name != "C" && Result.sort.name != "D")
				{
					MessageBoxEx.Show("Дозволено облік за партіями круглих лісоматеріалів класів якості C і D", "Помилка!");
					return;
				}
				// Breed ids on this list are held to stricter rules: class C is refused, and class
				// D only passes when the length is under 2 m.
				int[] precBreeds={2, 56, 47, 42, 46, 55, 34, 35,135,140};
				bool pb = precBreeds.Contains(Result.breed_id);
				if (pb)
				{
					if (Result.sort.name == "C")
					{
						MessageBoxEx.Show("Дозволено облік за партіями окрім цінних порід деревини", "Помилка!");
						return;
					}
					if (Result.sort.name == "D" && Result.length >= 2)
					{
						MessageBoxEx.Show("Дозволено облік за партіями окрім цінних порід деревини", "Помилка!");
						return;
					}
				}
			}
			// Back skips every check, so Result may hold partial changes; the caller tells the two
			// outcomes apart by DialogResult.
			if (clc == btnBack) DialogResult = DialogResult.Cancel;
			if (clc == btnForward) DialogResult = DialogResult.OK;
			Close();
		}

		private void tb_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter in any box that has this handler runs the full forward validation, the
				// same as tapping the button.
				btnForward.PerformClick();
			}
		}

		private void tb_Click(object sender, UIMouseEventArgs e)
		{
			var tb = sender as UITextBox;
			if (tb == null) return;
			// The cases match the Name strings set in InitializeComponent, so renaming a control
			// in the designer silently disables its picker.
			switch (tb.Name)
			{
				case "tb_Breed":
					using (var frm = new wfBreed_Choice())
					{
						// Species groups are offered only for Stack production; this form always
						// passes false.
						frm.SetGroupChoice(_typeProd == wfTypeProduction.Stack);
						if ((frm.ShowDialog() == DialogResult.OK) && (frm.Result != null))
						{
							tb_Breed.Text = frm.Result.name;
							tb_Breed.Focus();
							Result.breed = frm.Result;
						}
					}
					break;
				case "tb_Production":
					// Only products of this form's production type that have FlagEN set are
					// offered.
					var lst = wfSqlManager.DataStore.Select<wfProduction>("type", _typeProd).Where(p => p.FlagEN).ToArray();
					using (var frm = new wfCatalogChoice(lst, "ВИБІР ПРОДУКЦІЇ"))
					{
						if ((frm.ShowDialog() == DialogResult.OK) && (frm.Result is wfProduction))
						{
							var xProd = (frm.Result as wfProduction);
							tb_Production.Text = xProd.name;
							tb_Production.Focus();
							Result.production = xProd;
						}
					}
					break;
				case "tb_Sort":
					using (var frm1 = new wfSort_Choice())
					{
						if ((frm1.ShowDialog() == DialogResult.OK) && (frm1.Result != null))
						{
							// The class is written to Result and to the box only when a line
							// exists.
							if (Result != null)
							{
								var xSort = frm1.Result;
								Result.sort = xSort;
								tb_Sort.Text = xSort.display_name;
								tb_Sort.Focus();
							}
						}
					}
					break;
				case "tb_WoodLabel":
					tb_WoodLabel.SelectionStart = 0;
					tb_WoodLabel.SelectionLength = tb_WoodLabel.Text.Length;
					break;
				case "tb_Length":
					tb_Length.SelectionStart = 0;
					tb_Length.SelectionLength = tb_Length.Text.Length;
					break;
			}
			// Brings this form back to the front after a picker dialog closes.
			Activate();
		}

		/// <summary>
		/// A scan overwrites whatever was typed and is checked at once. A failed check only shows a
		/// message; the form stays open.
		/// </summary>
		public void BarcodeEventHandler()
		{
			// The scanned text replaces the tag box whether or not the box is read-only.
			tb_WoodLabel.Text = wfScannerManager.LastBarcode;
			// The device vibrates as feedback that a scan was received.
			wfDeviceManager.Vibrate(500);
			CheckLabel();
		}

		private void Form_Activated(object sender, EventArgs e)
		{
			// The scan handler is attached on every activation and removed on deactivation, so
			// only the active form receives barcodes.
			wfScannerManager.Init();
			wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
		}

		private void Form_Deactivate(object sender, EventArgs e)
		{
			// Without this the form would go on handling scans while a picker or another form is
			// in front.
			wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
		}
	}
}
