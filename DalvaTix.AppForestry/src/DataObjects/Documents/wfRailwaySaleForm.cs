/*
 * Collects the railway shipping details for a timber sale document and closes with OK only when
 * the waybill number and the wagon list pass validation. The constructor makes the document the
 * data context of the grid panel, so each text box and the date picker read and write its fields
 * through bindings. Key handlers limit the waybill box to digits and rebuild the wagon box as
 * comma-separated eight-digit groups, Enter moves focus through the fields in a fixed cycle, and
 * leaving a station, marker or manager box capitalises its first letter. The on-screen keyboard
 * shares the form's space with the grid, so showing or hiding it changes the grid's bottom margin
 * and scrolls the last focused box back into view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Controls.KeyboardPro;
using Resco.Controls.MessageBox;
using System.Collections;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfRailwaySaleForm : Systems.wfBaseForm
    {
        /// <summary>
        /// The document being edited; it is the data context for every binding in the grid panel.
        /// </summary>
        private readonly wfTTN _ttn;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; everything else goes through the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.uiTextBox7 = new Resco.UIElements.UITextBox();
            this.uiTextBox2 = new Resco.UIElements.UITextBox();
            this.uiTextBox3 = new Resco.UIElements.UITextBox();
            this.uiTextBox4 = new Resco.UIElements.UITextBox();
            this.uiDateTimePicker1 = new Resco.UIElements.UIDateTimePicker();
            this.uiTextBox8 = new Resco.UIElements.UITextBox();
            this.uiTextBox6 = new Resco.UIElements.UITextBox();
            this.uiLabel9 = new Resco.UIElements.UILabel();
            this.uiTextBox5 = new Resco.UIElements.UITextBox();
            this.uiTextBox1 = new Resco.UIElements.UITextBox();
            this.keyboardPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.btnKeyboard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLanguage = new DalvaTix.AppForestry.wfResco.wfUIButton();
            global::Resco.UIElements.UILabel uiLabel5 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel1 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel2 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel3 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel4 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel6 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel7 = new global::Resco.UIElements.UILabel();
            global::Resco.UIElements.UILabel uiLabel8 = new global::Resco.UIElements.UILabel();
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.btnKeyboard);
            this.uiMainPanelControl.Children.Add(this.btnLanguage);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВВЕДЕННЯ РЕКВIЗИТIВ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel);
            // 
            // uiLabel5
            // 
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 76, 29);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 12;
            uiLabel5.Text = "Cтанцiя\r\nпризначення:";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 55, 0, 0, 0, 19, 24);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 7;
            uiLabel1.Text = "вiд";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 77, 15);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 8;
            uiLabel2.Text = "За нарядом:";
            uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 74, 29);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 10;
            uiLabel3.Text = "Вантажо-\r\nодержувач:";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 79, 15);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 11;
            uiLabel4.Text = "Маркувальник";
            // 
            // uiLabel6
            // 
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 79, 29);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.TabIndex = 13;
            uiLabel6.Text = "Cтанцiя\r\nвiдправлення:";
            uiLabel6.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel7
            // 
            uiLabel7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 60, 15);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.TabIndex = 14;
            uiLabel7.Text = "Вагон №:";
            uiLabel7.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // uiLabel8
            // 
            uiLabel8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 79, 29);
            uiLabel8.Name = "uiLabel8";
            uiLabel8.TabIndex = 15;
            uiLabel8.Text = "ЗД\r\nнакладна №";
            uiLabel8.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 196, 264, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 10;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiGridPanel.CellPadding = new Resco.UIElements.Thickness(2, 2, 2, 2);
            this.uiGridPanel.Children.Add(this.uiTextBox7, 1, 6);
            this.uiGridPanel.Children.Add(this.uiTextBox2, 1, 1);
            this.uiGridPanel.Children.Add(this.uiTextBox3, 1, 2);
            this.uiGridPanel.Children.Add(this.uiTextBox4, 1, 3);
            this.uiGridPanel.Children.Add(this.uiDateTimePicker1, 1, 7);
            this.uiGridPanel.Children.Add(this.uiTextBox8, 1, 7);
            this.uiGridPanel.Children.Add(uiLabel1, 1, 7);
            this.uiGridPanel.Children.Add(uiLabel2, 0, 7);
            this.uiGridPanel.Children.Add(this.uiTextBox6, 1, 5);
            this.uiGridPanel.Children.Add(uiLabel3, 0, 5);
            this.uiGridPanel.Children.Add(uiLabel4, 0, 3);
            this.uiGridPanel.Children.Add(uiLabel5, 0, 2);
            this.uiGridPanel.Children.Add(uiLabel6, 0, 1);
            this.uiGridPanel.Children.Add(uiLabel7, 0, 6);
            this.uiGridPanel.Children.Add(uiLabel8, 0, 0);
            this.uiGridPanel.Children.Add(this.uiLabel9, 0, 4);
            this.uiGridPanel.Children.Add(this.uiTextBox5, 1, 4);
            this.uiGridPanel.Children.Add(this.uiTextBox1, 1, 0);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(82D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(28D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.ScrollBarsMode = Resco.UIElements.ScrollBarsMode.FlatControl3D;
            this.uiGridPanel.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            // 
            // uiTextBox7
            // 
            this.uiTextBox7.BackColor = System.Drawing.Color.Black;
            this.uiTextBox7.CaretColor = System.Drawing.Color.White;
            this.uiTextBox7.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "wagon_num", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox7.ForeColor = System.Drawing.Color.White;
            this.uiTextBox7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox7.Name = "uiTextBox7";
            this.uiTextBox7.TabIndex = 7;
            this.uiTextBox7.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox7.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uiTextBox7_KeyPress);
            this.uiTextBox7.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox2
            // 
            this.uiTextBox2.BackColor = System.Drawing.Color.Black;
            this.uiTextBox2.CaretColor = System.Drawing.Color.White;
            this.uiTextBox2.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "depart_station", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox2.ForeColor = System.Drawing.Color.White;
            this.uiTextBox2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox2.Name = "uiTextBox2";
            this.uiTextBox2.TabIndex = 1;
            this.uiTextBox2.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox2.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox2.LostFocus += new System.EventHandler(this.uiTextBox_LostFocus);
            this.uiTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox2.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox3
            // 
            this.uiTextBox3.BackColor = System.Drawing.Color.Black;
            this.uiTextBox3.CaretColor = System.Drawing.Color.White;
            this.uiTextBox3.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "destination_station", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox3.ForeColor = System.Drawing.Color.White;
            this.uiTextBox3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox3.Name = "uiTextBox3";
            this.uiTextBox3.TabIndex = 2;
            this.uiTextBox3.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox3.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox3.LostFocus += new System.EventHandler(this.uiTextBox_LostFocus);
            this.uiTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox3.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox4
            // 
            this.uiTextBox4.BackColor = System.Drawing.Color.Black;
            this.uiTextBox4.CaretColor = System.Drawing.Color.White;
            this.uiTextBox4.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "marking_man", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox4.ForeColor = System.Drawing.Color.White;
            this.uiTextBox4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox4.Name = "uiTextBox4";
            this.uiTextBox4.TabIndex = 3;
            this.uiTextBox4.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox4.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox4.LostFocus += new System.EventHandler(this.uiTextBox_LostFocus);
            this.uiTextBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox4.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiDateTimePicker1
            // 
            this.uiDateTimePicker1.ArrowElement.BackColor = System.Drawing.Color.Black;
            this.uiDateTimePicker1.ArrowElement.ForeColor = System.Drawing.Color.Black;
            this.uiDateTimePicker1.ArrowElement.TriangleColor = System.Drawing.Color.White;
            this.uiDateTimePicker1.ArrowElementWidth = 20;
            this.uiDateTimePicker1.BackColor = System.Drawing.Color.Black;
            this.uiDateTimePicker1.CustomFormat = "dd.MM.yy";
            this.uiDateTimePicker1.DataBindings.Add(new Resco.UIElements.ElementBinding("Value", "order_date", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiDateTimePicker1.DropDownCustomFormat = "dd.MM.yy";
            this.uiDateTimePicker1.ForeColor = System.Drawing.Color.White;
            this.uiDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uiDateTimePicker1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 74, 24);
            this.uiDateTimePicker1.Name = "uiDateTimePicker1";
            this.uiDateTimePicker1.TabIndex = 9;
            this.uiDateTimePicker1.TodayText = "Сьогоднi";
            this.uiDateTimePicker1.DroppingDown += new System.ComponentModel.CancelEventHandler(this.uiDateTimePicker1_DroppingDown);
            // 
            // uiTextBox8
            // 
            this.uiTextBox8.BackColor = System.Drawing.Color.Black;
            this.uiTextBox8.CaretColor = System.Drawing.Color.White;
            this.uiTextBox8.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "order_num", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiTextBox8.ForeColor = System.Drawing.Color.White;
            this.uiTextBox8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 48, 24);
            this.uiTextBox8.Name = "uiTextBox8";
            this.uiTextBox8.TabIndex = 8;
            this.uiTextBox8.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox8.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox6
            // 
            this.uiTextBox6.BackColor = System.Drawing.Color.Black;
            this.uiTextBox6.CaretColor = System.Drawing.Color.White;
            this.uiTextBox6.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "cargo_recipient", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox6.Enabled = false;
            this.uiTextBox6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox6.ForeColor = System.Drawing.Color.White;
            this.uiTextBox6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox6.Name = "uiTextBox6";
            this.uiTextBox6.TabIndex = 5;
            this.uiTextBox6.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox6.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox6.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiLabel9
            // 
            this.uiLabel9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiLabel9.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 62, 15);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.TabIndex = 16;
            this.uiLabel9.Text = "Керiвник:";
            // 
            // uiTextBox5
            // 
            this.uiTextBox5.BackColor = System.Drawing.Color.Black;
            this.uiTextBox5.CaretColor = System.Drawing.Color.White;
            this.uiTextBox5.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "railway_chief", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiTextBox5.ForeColor = System.Drawing.Color.White;
            this.uiTextBox5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.uiTextBox5.Name = "uiTextBox5";
            this.uiTextBox5.TabIndex = 4;
            this.uiTextBox5.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.uiTextBox5.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox5.LostFocus += new System.EventHandler(this.uiTextBox_LostFocus);
            this.uiTextBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox5.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox1
            // 
            this.uiTextBox1.BackColor = System.Drawing.Color.Black;
            this.uiTextBox1.CaretColor = System.Drawing.Color.White;
            this.uiTextBox1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "paper_docnum", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiTextBox1.ForeColor = System.Drawing.Color.White;
            this.uiTextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 154, 24);
            this.uiTextBox1.Name = "uiTextBox1";
            this.uiTextBox1.TabIndex = 18;
            this.uiTextBox1.GotFocus += new System.EventHandler(this.uiTextBox_GotFocus);
            this.uiTextBox1.LostFocus += new System.EventHandler(this.uiTextBox_LostFocus);
            this.uiTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextBox_KeyDown);
            this.uiTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uiTextBox1_KeyPress);
            this.uiTextBox1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // keyboardPro
            // 
            this.keyboardPro.Language = "Ukrainian";
            this.keyboardPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.Docked;
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyboard.BorderThickness = 2;
            this.btnKeyboard.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKeyboard.ForeColor = System.Drawing.Color.White;
            this.btnKeyboard.Image = Systems.wfImageManager.GetImage("Iconic.keyboard");
            this.btnKeyboard.IsFocusable = false;
            this.btnKeyboard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 76, 274, 0, 0, 40, 40);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.RoundedCornerRadius = 10;
            this.btnKeyboard.TabIndex = 12;
            this.btnKeyboard.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnKeyboard.Click += new Resco.UIElements.UIMouseEventHandler(this.btnKeyboard_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.BackColor = System.Drawing.Color.Blue;
            this.btnLanguage.BorderColor = System.Drawing.Color.Gray;
            this.btnLanguage.BorderThickness = 2;
            this.btnLanguage.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.ForeColor = System.Drawing.Color.White;
            this.btnLanguage.IsFocusable = false;
            this.btnLanguage.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 270, 74, 0, 40, 40);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.RoundedCornerRadius = 10;
            this.btnLanguage.TabIndex = 13;
            this.btnLanguage.Text = "Ua";
            this.btnLanguage.Click += new Resco.UIElements.UIMouseEventHandler(this.btnLanguage_Click);
            // 
            // wfRailwaySaleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfRailwaySaleForm";
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public wfRailwaySaleForm(wfTTN doc)
        {
            // Controls must exist before the data context is set, otherwise the grid panel would
            // still be null.
            InitializeComponent();
            _ttn = doc;
            // Bindings update on every property change, so edits reach the document as they are
            // typed, before OK is pressed.
            uiGridPanel.DataContext = _ttn;
        }

        #region ЭЛЕМЕНТЫ УПРАВЛЕНИЯ

        /// <summary>
        /// Обработчик события получения фокуса для UITextBox
        /// </summary>
        private void uiTextBox_GotFocus(object sender, EventArgs eventArgs)
        {
            // Every handler that touches controls re-invokes itself on the UI thread when called
            // from another thread, then returns.
            if (InvokeRequired)
            {
                Invoke(new Action<object, EventArgs>(uiTextBox_GotFocus), sender, eventArgs);
                return;
            }

            // Получаем ссылку на компонент
            UITextBox t = sender as UITextBox;

            // Если компонент available (юзабельный)
            if (t != null) _tbCurrent = t;

            // Scrolls the grid so the field just focused is not hidden behind the keyboard margin.
            EnsureVisible();
        }

        private void uiTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UITextBox t = sender as UITextBox;
            if (t != null)
            {
                // Enter cycles 1, 2, 3, 4, 5, 7, 8 and back to 1, skipping the disabled consignee
                // box and the date picker. The checks are separate ifs, but only one can match
                // because t does not change after Focus.
                if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    if (t == uiTextBox1) uiTextBox2.Focus();
                    if (t == uiTextBox2) uiTextBox3.Focus();
                    if (t == uiTextBox3) uiTextBox4.Focus();
                    if (t == uiTextBox4) uiTextBox5.Focus();
                    if (t == uiTextBox5) uiTextBox7.Focus();
                    if (t == uiTextBox7) uiTextBox8.Focus();
                    if (t == uiTextBox8) uiTextBox1.Focus();
                }
            }
        }

        /// <summary>
        /// Обработчик события нажатия кнопок
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            var button = sender as wfUIButton;

            switch (((wfUIButton)sender).Name)
            {
                // Отказаться
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    break;

                // Сохранить
                case "btnOK":
                    // Validate returns the error reaction rather than running it, so a null means
                    // the input is valid; on an error the form stays open because DialogResult is
                    // left unset.
                    var message = Validate();
                    if (message != null)
                    {
                        message();
                        break;
                    }
                    DialogResult = DialogResult.OK;
                    break;
            }
        }

        private Action Validate()
        {
            // Checks run in order and only the first failure is reported; each reaction hides the
            // keyboard and focuses the field to correct.
            if (!ValidateIsEightDigitsText(uiTextBox1.Text)) return () =>
            {
                MessageBoxEx.Show("Невірно заповнено номер ЗД накладної!");
                SwitchKeyboard(false);
                uiTextBox1.Focus();
            };

            if (!ValidateWagonNumbers(uiTextBox7.Text)) return () =>
            {
                MessageBoxEx.Show("Невірно заповнено номера вагонів!");
                SwitchKeyboard(false);
                uiTextBox7.Focus();
            };

            return null;
        }

        /// <summary>
        /// Valid values are exactly eight characters, all digits, and not the all-zero string.
        /// </summary>
        private bool ValidateIsEightDigitsText(string value)
        {
            return value.Length == 8
                && value.ToCharArray().All(e => char.IsDigit(e))
                && value != "00000000";
        }

        private bool ValidateWagonNumbers(string value)
        {
            // A value of only spaces fails at once; otherwise spaces are stripped and each
            // comma-separated part must be eight digits. For example, "12345678, 87654321" passes,
            // while "12345678," fails because its empty last part has length 0.
            if (IsNullOrWhiteSpace(value)) return false;
            var parts = value.Replace(" ", "").Split(',');
            return parts.All(e => ValidateIsEightDigitsText(e));
        }

        private bool IsNullOrWhiteSpace(string text)
        {
            // Only space characters are trimmed, so text holding a tab or newline counts as
            // non-blank.
            return string.IsNullOrEmpty(text.Trim(' '));
        }

        /// <summary>
        /// При нажатии на текстбокс выделяем весь текст в нём
        /// </summary>
        private void uiTextBox_Click(object sender, UIMouseEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, UIMouseEventArgs>(uiTextBox_Click), sender, eventArgs);
                return;
            }

            // Выделяем весь текст
            UITextBox tb = sender as UITextBox;
            if (tb != null)
            {
                // Selecting the whole text means the next typed character replaces the old value.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        /// <summary>
        /// Когда выбираем из списка дату (когда показывается календарик)
        /// </summary>
        private void uiDateTimePicker1_DroppingDown(object sender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, System.ComponentModel.CancelEventArgs>(uiDateTimePicker1_DroppingDown), sender, eventArgs);
                return;
            }

            // Если не указана дата, то в выпадающем календаре нужно отобразить сегодняшнюю
            if (uiDateTimePicker1.Value.Year == 1900) uiDateTimePicker1.DateTimeForm.DateTimeRoller.Value = DateTime.Today;
        }

        /// <summary>
        /// Обработчик события потери фокуса для UITextBox
        /// </summary>
        private void uiTextBox_LostFocus(object sender, EventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, EventArgs>(uiTextBox_LostFocus), sender, eventArgs);
                return;
            }

            // Получаем ссылку на компонент
            UITextBox t = sender as UITextBox;

            // Если компонент available (юзабельный)
            if (t != null)
            {
                // Получаем номер текстбокса из его имени
                int len = int.Parse(t.Name.Replace("uiTextBox", ""));

                // Делаем первую букву заглавной
                if (1 < len && len < 6)
                {
                    string text = t.Text.Trim();
                    if (text.Length > 0) t.Text = text.Substring(0, 1).ToUpper() + text.Substring(1);
                }
            }
        }

        /// <summary>
        /// Прокрутить панель реквизитов к текущему полю ввода
        /// </summary>
        private void EnsureVisible()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnsureVisible));
                return;
            }

            if (_tbCurrent != null)
            {
                // Resetting to the top first makes the following scroll absolute, not relative to
                // the previous offset.
                uiGridPanel.ResetScrollPosition();
                uiGridPanel.EnsureVisible(_tbCurrent);
            }
        }

        /// <summary>
        /// Переключение клавиатуры
        /// </summary>
        private void SwitchKeyboard(bool show)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SwitchKeyboard), show);
                return;
            }

            keyboardPro.Visible = show;
            // The keyboard sits directly above the button row in screen coordinates; with a form
            // height of 294 and a 40-pixel button, its top is 254 minus its own height.
            keyboardPro.Location = PointToScreen(new Point(0, Height - btnKeyboard.Height - keyboardPro.Size.Height));
            // The bottom margin equal to the keyboard height keeps the grid's lower rows
            // scrollable above the keyboard.
            uiGridPanel.Margin = show ? new Resco.UIElements.Thickness(0, 0, 0, keyboardPro.Size.Height) : new Resco.UIElements.Thickness(0);

            EnsureVisible();
        }

        /// <summary>
        /// Нажатие кнопки клавиатуры (открыть/закрыть клавиатуру)
        /// </summary>
        private void btnKeyboard_Click(object sender, UIMouseEventArgs e)
        {
            SwitchKeyboard(!keyboardPro.Visible);
        }

        /// <summary>
        /// Событие, когда нажата кнопка переключания языка панели клавиатуры
        /// </summary>
        private void btnLanguage_Click(object sender, UIMouseEventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, UIMouseEventArgs>(btnLanguage_Click), sender, eventArgs);
                return;
            }

            // Any language other than English switches to English, so the toggle also recovers
            // from an unexpected value.
            switch (keyboardPro.Language)
            {
                case "English":
                    keyboardPro.Language = "Ukrainian";
                    btnLanguage.Text = "Ua";
                    break;

                default:
                    keyboardPro.Language = "English";
                    btnLanguage.Text = "En";
                    break;
            }
        }

        private void uiTextBox1_KeyPress(object sender, KeyPressEventArgs eventArgs)
        {
            // Every key is rejected first, then control keys such as backspace are let through,
            // and digits are let through only while fewer than eight would remain after the
            // selection is replaced.
            eventArgs.Handled = true;
            char c = eventArgs.KeyChar;
            if (char.IsControl(c)) eventArgs.Handled = false;
            if (char.IsDigit(c) && uiTextBox1.Text.Length - uiTextBox1.SelectionLength < 8) eventArgs.Handled = false;
        }

        private void uiTextBox7_KeyPress(object sender, KeyPressEventArgs eventArgs)
        {
            // The box never inserts the key itself; this handler always writes the final text.
            eventArgs.Handled = true;

            var tbx = sender as UITextBox;
            var backspace = eventArgs.KeyChar == 8;

            if (backspace)
            {
                // Backspace on an empty box does nothing, and with a selection it deletes only the
                // selected text and returns without reformatting.
                if (tbx.Text.Length == 0)
                {
                    return;
                }
                else if (tbx.SelectionLength != 0)
                {
                    tbx.Text = tbx.Text.Remove(tbx.SelectionStart, tbx.SelectionLength);
                    return;
                }
                else
                {
                    // Removing the last character may leave a trailing separator; the reformat
                    // below drops it, so "12345678, 9" becomes "12345678".
                    tbx.Text = tbx.Text.Substring(0, tbx.Text.Length - 1);
                }
            }
            // A typed character replaces the selection, just as in an ordinary text box.
            if (!backspace && tbx.SelectionLength != 0)
            {
                tbx.Text = tbx.Text.Remove(tbx.SelectionStart, tbx.SelectionLength);
            }

            var text = tbx.Text;
            // Only digits are appended, and every non-digit, including a typed comma or space, is
            // stripped, so separators are always regenerated. Example: "12345678, 90" plus '1'
            // gives digits "12345678901", formatted as "12345678, 901".
            if (Char.IsDigit(eventArgs.KeyChar)) text += eventArgs.KeyChar;
            var str = string.Join("", text.ToCharArray().Where(e => char.IsDigit(e)).Select(e => e.ToString()).ToArray());
            var parts = SplitString(str, 8).ToArray();
            str = string.Join(", ", parts);

            tbx.Text = str;
            // The caret always returns to the end, so typing in the middle still appends.
            tbx.SelectionStart = tbx.Text.Length;
        }

        /// <summary>
        /// Produces chunks of chunkSize with a shorter final chunk; an empty string yields nothing,
        /// so the wagon box ends up empty.
        /// </summary>
        private IEnumerable<string> SplitString(string str, int chunkSize)
        {
            for (var i = 0; i < str.Length; i += chunkSize)
            {
                var count = chunkSize;
                if ((i + chunkSize) > str.Length)
                {
                    count = str.Length - i;
                }
                yield return str.Substring(i, count);
            }
        }

        #endregion

        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.UITextBox uiTextBox7;
        private Resco.UIElements.UITextBox uiTextBox2;
        private Resco.UIElements.UITextBox uiTextBox3;
        private Resco.UIElements.UITextBox uiTextBox4;
        private Resco.UIElements.UIDateTimePicker uiDateTimePicker1;
        private Resco.UIElements.UITextBox uiTextBox8;
        private Resco.UIElements.UITextBox uiTextBox6;
        private Resco.UIElements.UILabel uiLabel9;
        private Resco.UIElements.UITextBox uiTextBox5;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnKeyboard;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnLanguage;
        private Resco.UIElements.UITextBox uiTextBox1;
        /// <summary>
        /// The last focused text box, set on focus and used by EnsureVisible; it stays null until
        /// any box is focused.
        /// </summary>
        private UITextBox _tbCurrent;
    }
}
