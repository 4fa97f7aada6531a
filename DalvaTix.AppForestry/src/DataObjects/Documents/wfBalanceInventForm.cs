/*
 * Builds a stock-check document from scanned or typed tag numbers and lists each accepted tag as a
 * grid line, with running count and volume totals. Scans arrive through the scanner manager's
 * event only while the form is active. Both scanned and typed numbers go through ProcessLabel,
 * which either reuses an existing line or looks the tag up in the registry and adds it through the
 * document. Load fixes the storage type and fills the point list. OK writes the chosen point into
 * the document and opens a people form, while cancel deletes a document left with no lines.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Resco.Controls.CommonDialogs;
using Resco.Controls.SmartGrid;
using Resco.Messaging;
using Resco.UIElements;
using Resco.SystemProxy;
using OpenNETCF.ORM;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	/// <summary>
	/// The form edits the wfInvent passed to its constructor in place. theDoc.nomenclature is the
	/// one array that feeds the grid, the totals and deletion.
	/// </summary>
	public class wfBalanceInventForm : System.Windows.Forms.Form
	{
		Resco.UIElements.Controls.UIElementPanelControl pnlTop;
		Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
		Resco.UIElements.UILabel l_Store;
		Resco.UIElements.UIComboBox ddl_Store;
		wfUIButton btnCancel;
		wfUIButton btnOK;
		wfUIButton btnDel;
		Resco.UIElements.UILabel l_Volume;
		Resco.UIElements.UILabel l_Count;
		wfUITextBox tb_Scan;
		wfUIButton btnViolation;
		Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		/// <summary>
		/// Both styles are registered on the grid but applied only by smartGrid1_CustomizeCell:
		/// violationStyle1 for unselected cells of a violation line, violationStyle2 for selected
		/// ones.
		/// </summary>
		Resco.Controls.SmartGrid.Style violationStyle1;
		Resco.Controls.SmartGrid.Style violationStyle2;

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Columns bind to line fields by DataMember, and every column has CustomizeCells set, so
		/// smartGrid1_CustomizeCell runs for each cell. They are added to the grid in a different
		/// order from their creation, so the Add calls set the on-screen order. btnViolation, btnOK
		/// and btnDel share btn_Click, which dispatches on the Name values set here, so renaming
		/// one breaks its button.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new Resco.UIElements.Controls.UIElementPanelControl();
			Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
			this.l_Store = new Resco.UIElements.UILabel();
			this.ddl_Store = new Resco.UIElements.UIComboBox();
			Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
			this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
			this.btnViolation = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl();
			this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
			Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
			Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
			this.l_Volume = new Resco.UIElements.UILabel();
			this.l_Count = new Resco.UIElements.UILabel();
			this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
			Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column16 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column5 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column7 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column15 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column10 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column11 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column12 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column13 = new Resco.Controls.SmartGrid.Column();
			this.violationStyle1 = new Resco.Controls.SmartGrid.Style();
			this.violationStyle2 = new Resco.Controls.SmartGrid.Style();
			((Resco.UIElements.Controls.UIElementControl)(this.pnlTop)).SuspendElementLayout();
			((Resco.UIElements.Controls.UIElementControl)(this.pnlBottom)).SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiLabel1
			// 
			uiLabel1.AutoSize = false;
			((Resco.UIElements.UIRectangle)(uiLabel1)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UIControl)(uiLabel1)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(uiLabel1)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(uiLabel1)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
			((Resco.UIElements.UIRectangle)(uiLabel1)).Name = "uiLabel1";
			((Resco.UIElements.UIControl)(uiLabel1)).Text = "ЗВIРКА ЗАЛИШКIВ";
			((Resco.UIElements.UIControl)(uiLabel1)).TextAlignment = Resco.Drawing.Alignment.Center;
			// 
			// uiLabel2
			// 
			((Resco.UIElements.UIControl)(uiLabel2)).Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIRectangle)(uiLabel2)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 22, 0, 0, 68, 29);
			((Resco.UIElements.UIRectangle)(uiLabel2)).Name = "uiLabel2";
			((Resco.UIElements.UIElement)(uiLabel2)).TabIndex = 1;
			((Resco.UIElements.UIControl)(uiLabel2)).Text = "Пункт\r\nперевiрки:";
			// 
			// uiLabel3
			// 
			((Resco.UIElements.UIControl)(uiLabel3)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIRectangle)(uiLabel3)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 25, 0, 0, 43, 120, 17);
			((Resco.UIElements.UIRectangle)(uiLabel3)).Name = "uiLabel3";
			((Resco.UIElements.UIElement)(uiLabel3)).TabIndex = 3;
			((Resco.UIElements.UIControl)(uiLabel3)).Text = "Заг. об\'єм, куб.м:";
			// 
			// uiLabel4
			// 
			((Resco.UIElements.UIControl)(uiLabel4)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIRectangle)(uiLabel4)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 0, 0, 61, 140, 17);
			((Resco.UIElements.UIRectangle)(uiLabel4)).Name = "uiLabel4";
			((Resco.UIElements.UIElement)(uiLabel4)).TabIndex = 4;
			((Resco.UIElements.UIControl)(uiLabel4)).Text = "Загальна к-сть, шт.:";
			// 
			// uiLabel5
			// 
			((Resco.UIElements.UIControl)(uiLabel5)).Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIRectangle)(uiLabel5)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 3, 0, 0, 6, 51, 20);
			((Resco.UIElements.UIRectangle)(uiLabel5)).Name = "uiLabel5";
			((Resco.UIElements.UIElement)(uiLabel5)).TabIndex = 4;
			((Resco.UIElements.UIControl)(uiLabel5)).Text = "Бирка";
			// 
			// column1
			// 
			column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column1.CustomizeCells = true;
			column1.DataMember = "line_no";
			column1.HeaderText = "№";
			column1.Name = "column1";
			column1.Width = 25;
			// 
			// column2
			// 
			column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column2.CustomizeCells = true;
			column2.DataMember = "str_number";
			column2.HeaderText = "Бирка";
			column2.MinimumWidth = 50;
			column2.Name = "column2";
			column2.Width = 50;
			// 
			// column3
			// 
			column3.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.AllCells;
			column3.CustomizeCells = true;
			column3.DataMember = "production";
			column3.HeaderText = "Сортим.";
			column3.MinimumWidth = 60;
			column3.Name = "column3";
			column3.Width = 60;
			// 
			// column4
			// 
			column4.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.AllCells;
			column4.CustomizeCells = true;
			column4.DataMember = "breed";
			column4.HeaderText = "Порода";
			column4.MinimumWidth = 60;
			column4.Name = "column4";
			column4.Width = 60;
			// 
			// column16
			// 
			column16.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column16.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column16.CustomizeCells = true;
			column16.DataMember = "diameter";
			column16.HeaderText = "D, см";
			column16.MinimumWidth = 40;
			column16.Name = "columnD";
			column16.Width = 40;
			// 
			// column5
			// 
			column5.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column5.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column5.CustomizeCells = true;
			column5.DataMember = "height";
			column5.HeaderText = "H, м";
			column5.MinimumWidth = 34;
			column5.Name = "columnH";
			column5.Width = 34;
			// 
			// column7
			// 
			column7.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column7.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column7.CustomizeCells = true;
			column7.DataMember = "length";
			column7.HeaderText = "L, м";
			column7.MinimumWidth = 32;
			column7.Name = "columnL";
			column7.Width = 32;
			// 
			// column15
			// 
			column15.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column15.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column15.CustomizeCells = true;
			column15.DataMember = "width";
			column15.HeaderText = "W, м";
			column15.MinimumWidth = 37;
			column15.Name = "columnW";
			column15.Width = 37;
			// 
			// column10
			// 
			column10.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column10.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column10.CustomizeCells = true;
			column10.DataMember = "koef";
			column10.HeaderText = "K";
			column10.MinimumWidth = 20;
			column10.Name = "columnK";
			column10.Width = 20;
			// 
			// column11
			// 
			column11.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column11.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column11.CustomizeCells = true;
			column11.DataMember = "volume";
			column11.HeaderText = "V, м3";
			column11.MinimumWidth = 40;
			column11.Name = "columnV";
			column11.Width = 40;
			// 
			// column12
			// 
			column12.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column12.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column12.CustomizeCells = true;
			column12.DataMember = "height_class";
			column12.HeaderText = "Розряд";
			column12.MinimumWidth = 55;
			column12.Name = "columnR";
			column12.Width = 55;
			// 
			// column13
			// 
			column13.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
			column13.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
			column13.CustomizeCells = true;
			column13.DataMember = "sort";
			column13.HeaderText = "Кл.як.";
			column13.MinimumWidth = 38;
			column13.Name = "columnS";
			column13.Width = 38;
			// 
			// pnlTop
			// 
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTop.Children.Add(uiLabel1);
			this.pnlTop.Children.Add(uiLabel2);
			this.pnlTop.Children.Add(this.l_Store);
			this.pnlTop.Children.Add(this.ddl_Store);
			this.pnlTop.Children.Add(uiLabel5);
			this.pnlTop.Children.Add(this.tb_Scan);
			this.pnlTop.Children.Add(this.btnViolation);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(240, 118);
			this.pnlTop.TabIndex = 2;
			// 
			// l_Store
			// 
			this.l_Store.AutoSize = false;
			((Resco.UIElements.UIRectangle)(this.l_Store)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UIControl)(this.l_Store)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.l_Store)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(this.l_Store)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 23, 3, 0, 160, 28);
			((Resco.UIElements.UIRectangle)(this.l_Store)).Name = "l_Store";
			((Resco.UIElements.UIRectangle)(this.l_Store)).Padding = new Resco.UIElements.Thickness(3);
			((Resco.UIElements.UIRectangle)(this.l_Store)).RoundedCornerRadius = 10;
			((Resco.UIElements.UIElement)(this.l_Store)).TabIndex = 2;
			((Resco.UIElements.UIControl)(this.l_Store)).TextAlignment = Resco.Drawing.Alignment.Center;
			// 
			// ddl_Store
			// 
			((Resco.UIElements.UIRectangle)(this.ddl_Store.ArrowElement)).BackColor = System.Drawing.Color.White;
			this.ddl_Store.ArrowElementWidth = 15;
			((Resco.UIElements.UIRectangle)(this.ddl_Store)).BackColor = System.Drawing.Color.Black;
			this.ddl_Store.DisplayMember = "name";
			((Resco.UIElements.UIControl)(this.ddl_Store)).Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.ddl_Store)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(this.ddl_Store)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 5, 54, 5, 0, 230, 30);
			((Resco.UIElements.UIRectangle)(this.ddl_Store)).Name = "ddl_Store";
			((Resco.UIElements.UIElement)(this.ddl_Store)).TabIndex = 1;
			this.ddl_Store.ValueMember = "id";
			// 
			// tb_Scan
			// 
			((Resco.UIElements.UIRectangle)(this.tb_Scan)).BackColor = System.Drawing.Color.Black;
			this.tb_Scan.CaretColor = System.Drawing.Color.White;
			((Resco.UIElements.UIControl)(this.tb_Scan)).Font = new System.Drawing.Font( "Tahoma", 16F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.tb_Scan)).ForeColor = System.Drawing.Color.White;
			this.tb_Scan.IsNumeric = true;
			((Resco.UIElements.UIRectangle)(this.tb_Scan)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 55, 0, 0, 4, 147, 25);
			((Resco.UIElements.UIRectangle)(this.tb_Scan)).Name = "tb_Scan";
			((Resco.UIElements.UIElement)(this.tb_Scan)).TabIndex = 2;
			((Resco.UIElements.UIElement)(this.tb_Scan)).KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
			((Resco.UIElements.UIElement)(this.tb_Scan)).Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
			// 
			// btnViolation
			// 
			((Resco.UIElements.UIRectangle)(this.btnViolation)).BackColor = System.Drawing.Color.Transparent;
			((Resco.UIElements.UIRectangle)(this.btnViolation)).BorderThickness = 0;
			((Resco.UIElements.UILabel)(this.btnViolation)).Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.Violation");
			((Resco.UIElements.UIRectangle)(this.btnViolation)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 225, 106, 3, 0, 32, 32);
			((Resco.UIElements.UIRectangle)(this.btnViolation)).Name = "btnViolation";
			((Resco.UIElements.UIElement)(this.btnViolation)).TabIndex = 6;
			((Resco.UIElements.UIElement)(this.btnViolation)).Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.pnlBottom.Children.Add(this.btnCancel);
			this.pnlBottom.Children.Add(this.btnOK);
			this.pnlBottom.Children.Add(this.btnDel);
			this.pnlBottom.Children.Add(uiLabel3);
			this.pnlBottom.Children.Add(uiLabel4);
			this.pnlBottom.Children.Add(this.l_Volume);
			this.pnlBottom.Children.Add(this.l_Count);
			this.pnlBottom.Location = new System.Drawing.Point(0, 211);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(240, 82);
			this.pnlBottom.TabIndex = 1;
			// 
			// btnCancel
			// 
			((Resco.UIElements.UIRectangle)(this.btnCancel)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UILabel)(this.btnCancel)).Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
			((Resco.UIElements.UIRectangle)(this.btnCancel)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
			((Resco.UIElements.UIRectangle)(this.btnCancel)).Name = "btnCancel";
			((Resco.UIElements.UIElement)(this.btnCancel)).TabIndex = 5;
			((Resco.UIElements.UIElement)(this.btnCancel)).Click += new Resco.UIElements.UIMouseEventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			((Resco.UIElements.UIRectangle)(this.btnOK)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UILabel)(this.btnOK)).Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
			((Resco.UIElements.UIRectangle)(this.btnOK)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 208, 124, 0, 0, 60, 40);
			((Resco.UIElements.UIRectangle)(this.btnOK)).Name = "btnOK";
			((Resco.UIElements.UIElement)(this.btnOK)).TabIndex = 3;
			((Resco.UIElements.UIElement)(this.btnOK)).Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btnDel
			// 
			((Resco.UIElements.UIRectangle)(this.btnDel)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UIControl)(this.btnDel)).Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.btnDel)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(this.btnDel)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 125, 118, 0, 0, 100, 40);
			((Resco.UIElements.UIRectangle)(this.btnDel)).Name = "btnDel";
			((Resco.UIElements.UIElement)(this.btnDel)).TabIndex = 4;
			((Resco.UIElements.UIControl)(this.btnDel)).Text = "Видалити";
			((Resco.UIElements.UIElement)(this.btnDel)).Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// l_Volume
			// 
			this.l_Volume.AutoSize = false;
			((Resco.UIElements.UIRectangle)(this.l_Volume)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UIControl)(this.l_Volume)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.l_Volume)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(this.l_Volume)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 173, 0, 5, 43, 90, 17);
			((Resco.UIElements.UIRectangle)(this.l_Volume)).Name = "l_Volume";
			((Resco.UIElements.UIElement)(this.l_Volume)).TabIndex = 5;
			((Resco.UIElements.UIControl)(this.l_Volume)).TextAlignment = Resco.Drawing.Alignment.Center;
			// 
			// l_Count
			// 
			this.l_Count.AutoSize = false;
			((Resco.UIElements.UIRectangle)(this.l_Count)).BackColor = System.Drawing.Color.Black;
			((Resco.UIElements.UIControl)(this.l_Count)).Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
			((Resco.UIElements.UIControl)(this.l_Count)).ForeColor = System.Drawing.Color.White;
			((Resco.UIElements.UIRectangle)(this.l_Count)).Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 162, 0, 5, 62, 90, 17);
			((Resco.UIElements.UIRectangle)(this.l_Count)).Name = "l_Count";
			((Resco.UIElements.UIElement)(this.l_Count)).TabIndex = 6;
			((Resco.UIElements.UIControl)(this.l_Count)).TextAlignment = Resco.Drawing.Alignment.Center;
			// 
			// smartGrid1
			// 
			this.smartGrid1.Columns.Add(column1);
			this.smartGrid1.Columns.Add(column2);
			this.smartGrid1.Columns.Add(column3);
			this.smartGrid1.Columns.Add(column4);
			this.smartGrid1.Columns.Add(column13);
			this.smartGrid1.Columns.Add(column16);
			this.smartGrid1.Columns.Add(column7);
			this.smartGrid1.Columns.Add(column12);
			this.smartGrid1.Columns.Add(column5);
			this.smartGrid1.Columns.Add(column15);
			this.smartGrid1.Columns.Add(column10);
			this.smartGrid1.Columns.Add(column11);
			this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.smartGrid1.ForeColor = System.Drawing.Color.Black;
			this.smartGrid1.FullRowSelect = true;
			this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.smartGrid1.Location = new System.Drawing.Point(0, 120);
			this.smartGrid1.Name = "smartGrid1";
			this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
			this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
			this.smartGrid1.Size = new System.Drawing.Size(240, 100);
			this.smartGrid1.Styles.Add(this.violationStyle1);
			this.smartGrid1.Styles.Add(this.violationStyle2);
			this.smartGrid1.TabIndex = 3;
			this.smartGrid1.Text = "smartGrid1";
			this.smartGrid1.CustomizeCell += new Resco.Controls.SmartGrid.CustomizeCellHandler(this.smartGrid1_CustomizeCell);
			this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
			// 
			// violationStyle1
			// 
			this.violationStyle1.BackColor = System.Drawing.Color.Tomato;
			this.violationStyle1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.violationStyle1.ForeColor = System.Drawing.Color.White;
			this.violationStyle1.Name = "violationStyle1";
			// 
			// violationStyle2
			// 
			this.violationStyle2.BackColor = System.Drawing.Color.DarkRed;
			this.violationStyle2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.violationStyle2.ForeColor = System.Drawing.Color.White;
			this.violationStyle2.Name = "violationStyle2";
			// 
			// wfBalanceInventForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.smartGrid1);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.Name = "wfBalanceInventForm";
			this.Deactivate += new System.EventHandler(this.wfBalanceInventForm_Deactivate);
			this.Load += new System.EventHandler(this.wfBalanceInventForm_Load);
			this.Activated += new System.EventHandler(this.wfBalanceInventForm_Activated);
			((Resco.UIElements.Controls.UIElementControl)(this.pnlTop)).ResumeElementLayout(false);
			((Resco.UIElements.Controls.UIElementControl)(this.pnlBottom)).ResumeElementLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each call builds a fresh array. Grid rows hold the same line objects as
		/// theDoc.nomenclature, but a line's row index can change after any call.
		/// </summary>
		private void MyRefresh()
		{
			// sorting starts false, so lines are shown newest tag number first until a number
			// header is clicked.
			smartGrid1.DataSource = 
				(sorting) 
				? theDoc.nomenclature.OrderBy(n => n.number).ToArray()
				: theDoc.nomenclature.OrderByDescending(n => n.number).ToArray();
			
			l_Count.Text = theDoc.nomenclature.Length.ToString();
			// The total volume is shown with four decimals, e.g. lines of 0.25 and 0.1375 give
			// "0.3875".
			l_Volume.Text = theDoc.nomenclature.Sum(n => n.volume).ToString("0.0000");
		}
		
		/// <summary>
		/// The document's own lines are searched first, so rescanning a tag already listed only
		/// selects its row, without a registry lookup or a new CheckLabel.
		/// </summary>
		void ProcessLabel(long labelId)
		{
			wfNomenclature label = 
				theDoc.nomenclature
				.FirstOrDefault(n => n.number == labelId);
			
			bool isNew = false;
			if(label == null)
			{
				bool fetchRequested = false;
				var db_label = wfLabelRegistry.FindLabel(labelId, out fetchRequested);
				if(db_label == null || db_label.labels.Length == 0)
				{
					// A missing tag is reported only when fetchRequested is set. Otherwise it returns
					// silently.
					if(fetchRequested) MessageBoxEx.Show("Бирку за № "+labelId.ToString("D9")+" не знайдено в базi даних КПК");
					return;	
				}
				
				string warning;
				// Only the newest registration of the tag (latest reg_datetime) becomes the line.
				// The grid is refreshed even when CheckLabel rejects the tag.
				if(theDoc.CheckLabel(db_label, out warning)) label = theDoc.AddNewRow(db_label.labels.OrderByDescending(l=>l.reg_datetime).FirstOrDefault());
				MyRefresh();
			}

			// The grid holds a fresh sorted array after MyRefresh, so the row is matched by
			// reference to the same line object. If the tag was rejected, label is null and no row
			// is selected.
			for(int i=0;i<smartGrid1.Rows.Count;i++)
			{
				if(!object.ReferenceEquals(smartGrid1.Rows[i].Data,label)) continue;
				smartGrid1.ActiveRowIndex = i;
				break;
			}
		}
		
		/// <summary>
		/// The scanned code is copied into the text box first, so a failed parse leaves the raw
		/// code visible. Non-numeric codes are ignored after the vibration.
		/// </summary>
		public void BarcodeEventHandler()
		{
			tb_Scan.Text = wfScannerManager.LastBarcode;
			wfDeviceManager.Vibrate(500);

			long labelId = 0;
			try { 
				// long.Parse throws on empty text, letters or values beyond the long range, and
				// every such case returns before ProcessLabel. A code "000012345" parses to 12345,
				// which the not-found message prints back as 000012345 through D9.
				labelId = long.Parse(tb_Scan.Text);
			}
			catch{
				return;
			}
			
			ProcessLabel(labelId);
		}

		/// <summary>
		/// Set by the constructor before MyRefresh runs, which reads theDoc.nomenclature and would
		/// fail on null.
		/// </summary>
		wfInvent theDoc = null;
		public wfBalanceInventForm(wfInvent doc)
		{
			theDoc = doc;

			InitializeComponent();
			// This runs before Load, so the grid already shows the document's existing lines even
			// if Load later cancels.
			MyRefresh();
			System.Drawing.Font dl_font = new System.Drawing.Font(
			    this.Font.Name, 9.0f, System.Drawing.FontStyle.Bold);
			ddl_Store.ListView.DataTemplate.Font = dl_font;
			ddl_Store.ListView.SelectedDataTemplate.Font = dl_font;
			((Resco.UIElements.UIRectangle)(ddl_Store.ListView.SelectedDataTemplate)).BackColor = System.Drawing.Color.DarkGray;
			ddl_Store.ListView.SelectedDataTemplate.ForeColor = System.Drawing.Color.White;
		}

		void btnCancel_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			// A check left with no lines is deleted on leaving, so cancel never keeps an empty
			// document.
			if(theDoc.nomenclature.Length == 0) theDoc.Delete();
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			// The cast needs sender to be a wfUIButton, and the switch needs the Name values set
			// in InitializeComponent.
			switch(((wfUIButton)sender).Name)
			{
			// btnCancel has its own handler and is not wired here. This case only guards against
			// double handling.
			case "btnCancel": return;
			case "btnViolation":
				// ActiveRowIndex is -1 when no row is selected, and the button then does nothing.
				if(smartGrid1.ActiveRowIndex > -1)
				{
					Row row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
					if(!row.IsHeader && row.Data is wfInventNomenclature)
					{
						wfInventNomenclature entry = (wfInventNomenclature)row.Data;
						// The button toggles: a marked line goes back to Standart, any other
						// status becomes Violation.
						if(entry.status == wfProductionStatus.Violation) entry.status = wfProductionStatus.Standart;
						else entry.status = wfProductionStatus.Violation;
						MyRefresh();	
					}
				}
				break;
			case "btnDel" :
				if(smartGrid1.ActiveRowIndex > -1)
				{
					Row row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
					if(!row.IsHeader && row.Data is wfInventNomenclature)
					{
						wfInventNomenclature doc_line = (wfInventNomenclature)row.Data;
						// The line is deleted from storage and then dropped from the in-memory
						// array by number. Any other entry with the same number goes too.
						doc_line.Delete();
						theDoc.nomenclature = theDoc.nomenclature.Where(n => n.number != doc_line.number).ToArray();
						
						// The selection is cleared because the old index would point at a
						// different line after the refresh.
						smartGrid1.ActiveRowIndex = -1;
						MyRefresh();
					}
				}
				break;
			case "btnOK" :
				// With no place chosen the document gets store_id -1.
				theDoc.store_id = 
				(ddl_Store.SelectedValue == null)
				? -1
				: (int)ddl_Store.SelectedValue;

				// store is read after store_id is assigned, so it reflects the new choice. When it
				// is null, subdivision keeps its previous value.
				if(theDoc.store != null) theDoc.subdivision = (wfSubDivision)theDoc.store.owner;

				wfInventPeopleForm ipForm = new wfInventPeopleForm(theDoc);
				// Only OK from the people form closes this form. Otherwise the user stays here,
				// with the chosen point already written to the document.
				if(ipForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
				ipForm.Dispose();
				break;
			}
		}
		
		/// <summary>
		/// false means descending by number, true ascending.
		/// </summary>
		bool sorting = false;
		
		void smartGrid1_HeaderClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
		{
		    Column col = e.Cell.Column;
		    // Only a column whose DataMember ends with "number" flips the sort order. Other
		    // headers toggle between Fill and AllCells widths.
		    if(col.DataMember.EndsWith("number")) {
		    	sorting = !sorting;
		    	MyRefresh();
		    }
		    else {
		    	if(col.AutoSizeColumnMode == Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill)
		    		col.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.AllCells;
		    	else col.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
		    }
		}

		void smartGrid1_CustomizeCell(object sender, Resco.Controls.SmartGrid.CustomizeCellEventArgs e)
		{
		    if(!e.Cell.Row.IsHeader && e.Cell.Row.Data is wfNomenclature)
		    {
		    	wfNomenclature entry = (wfNomenclature)e.Cell.Row.Data;
		    	if(entry.status == wfProductionStatus.Violation)
		    	{
		    		// The darker style keeps a marked line distinct while it is selected.
		    		if(e.Cell.Selected)
		    			e.Cell.Style = violationStyle2;
		    		else
		    			e.Cell.Style = violationStyle1;
		    	}
		    }
		}

		/// <summary>
		/// The handler is added on every activation and removed on every deactivation, so it stays
		/// subscribed once while the form is in front.
		/// </summary>
		void wfBalanceInventForm_Activated(object sender, System.EventArgs e)
		{
			wfScannerManager.Init();
			wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
		}

		void wfBalanceInventForm_Deactivate(object sender, System.EventArgs e)
		{
			wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
		}

		/// <summary>
		/// Selecting all the text lets the next typed digits replace the previous tag.
		/// </summary>
		void tb_Scan_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			tb_Scan.SelectionStart = 0;
			tb_Scan.SelectionLength = tb_Scan.Text.Length;
		}

		/// <summary>
		/// Typing a number and pressing Enter takes the same parse-and-process path as a scan,
		/// without the vibration.
		/// </summary>
		void tb_Scan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
			{
				long labelId = 0;
				try { 
					labelId = long.Parse(tb_Scan.Text);
				}
				catch{
					return;
				}
				
				ProcessLabel(labelId);
			}
		}

		void wfBalanceInventForm_Load(object sender, System.EventArgs e)
		{
			wfTypeStore store_type;
			// A new check has no storage point, so the user picks a type first. Declining closes
			// the form through the cancel path.
			wfStore choiced = theDoc.store;
			if(choiced == null)
			{
				wfInventStore_Choice isc = new wfInventStore_Choice();
				if(isc.ShowDialog() == DialogResult.OK) store_type = isc.Result;
				else
				{
					isc.Dispose();
					// The cancel handler is called directly so an empty document is deleted and
					// the dialog returns Cancel during Load.
					btnCancel_Click(this,new Resco.UIElements.UIMouseEventArgs(btnCancel));
					return;
				}
				isc.Dispose();
			}
			else store_type = choiced.type;
			
			// A type not listed here leaves l_Store empty, so the not-found message below then
			// names no point.
			switch(store_type)
			{
			case wfTypeStore.Trill: l_Store.Text = "франко-ТРЕЛЬ";	break;
			case wfTypeStore.Wood: l_Store.Text = "франко-ЛIC"; break;
			case wfTypeStore.Medium: l_Store.Text = "франко-ПРОМIЖНИЙ"; break;
			case wfTypeStore.Low: l_Store.Text = "франко-НИЖНIЙ"; break;
			}
			
			// An empty list for the type cancels the form, since a point can't be chosen.
			wfStore[] stores = wfSqlManager.DataStore.Select<wfStore>("type",(int)store_type);
			if(stores.Length == 0)
			{
				MessageBoxEx.Show("Склад " + l_Store.Text + " не знайдено в базi даних КПК!");
				btnCancel_Click(this,new Resco.UIElements.UIMouseEventArgs(btnCancel));
				return;
			}

			// Anonymous items carry id and name to match ValueMember and DisplayMember. The name
			// shows the owner's name and the point's display name on two lines.
			ddl_Store.DataSource = 
				stores
				.Select(a => 
						new { a.id, name = a.owner.name+'\n'+a.display_name })
				.ToArray();

			// The document's own point is tried first. If it isn't in the list, the user's
			// subdivision's point is used, else the first one.
			ddl_Store.SelectedValue = theDoc.store_id;
			if(ddl_Store.SelectedIndex < 0)
			{
				wfStore store = 
					stores
					.FirstOrDefault(a => 
									a.owner_id == wfSystem.mySubDivision.id);
				
				// stores is non-empty at this point, so index 0 always exists.
				if(store == null) ddl_Store.SelectedIndex = 0;
				else ddl_Store.SelectedValue = store.id;
			}
		}
	}
}
