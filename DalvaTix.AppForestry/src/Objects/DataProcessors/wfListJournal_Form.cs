/*
 * Lays out the journal list screen: a title and search box on top, and a grid of journals in the
 * middle bound to docnum, date_format and closed. Back, print and view buttons sit below and share
 * btn_Click, and the grid's context menu offers sending a journal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OpenNETCF.ORM;
using Resco.Controls.CommonDialogs;
using Resco.Controls.SmartGrid;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using DialogResult = Resco.Controls.CommonDialogs.DialogResult;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public partial class wfListJournal : Form
    {
        /// <summary>
        /// Anchored to bottom, left and right at y=251, so the three buttons stay along the bottom
        /// edge while the panel stretches with the form's width.
        /// </summary>
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private wfUIButton btnCancel;
        private wfUIButton btnPrint;
        private wfUIButton btnShow;
        /// <summary>
        /// Fixed widths are set for the number (115) and status (48) columns only; the date column
        /// keeps the grid's default width.
        /// </summary>
        private SmartGrid smartGrid1;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl2;
        private Resco.UIElements.UILabel l_Title;
        private Resco.UIElements.UILabel uiLabel1;
        /// <summary>
        /// Key presses, key downs and clicks in the search box each go to their own handler.
        /// </summary>
        private Resco.UIElements.UITextBox tbSearch;
        private Column column1;
        private Column column2;
        private Column column3;
        /// <summary>
        /// Used only as the status column's header style, at 9pt bold rather than the grid's 10pt
        /// bold header font, so the narrower column's header is smaller.
        /// </summary>
        private Style style1;
        private ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both the explicit and finalizer paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layouts are suspended first so the panels arrange their children once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnPrint = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnShow = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.column1 = new Resco.Controls.SmartGrid.Column();
            this.column2 = new Resco.Controls.SmartGrid.Column();
            this.column3 = new Resco.Controls.SmartGrid.Column();
            this.style1 = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl2 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.l_Title = new Resco.UIElements.UILabel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.tbSearch = new Resco.UIElements.UITextBox();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.uiElementPanelControl2.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.btnPrint);
            this.uiElementPanelControl1.Children.Add(this.btnShow);
            this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 251);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 40);
            this.uiElementPanelControl1.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Black;
            this.btnPrint.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 189, 180, 0, 0, 60, 40);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Друк";
            this.btnPrint.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnShow
            // 
            this.btnShow.BackColor = System.Drawing.Color.Black;
            this.btnShow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnShow.ForeColor = System.Drawing.Color.White;
            this.btnShow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 86, 176, 0, 0, 100, 40);
            this.btnShow.Name = "btnShow";
            this.btnShow.TabIndex = 2;
            this.btnShow.Text = "Перегляд";
            this.btnShow.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // smartGrid1
            // 
            this.smartGrid1.Columns.Add(this.column1);
            this.smartGrid1.Columns.Add(this.column2);
            this.smartGrid1.Columns.Add(this.column3);
            this.smartGrid1.ContextMenu = this.contextMenu1;
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.smartGrid1.Location = new System.Drawing.Point(0, 48);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.DarkGray;
            this.smartGrid1.Size = new System.Drawing.Size(240, 205);
            this.smartGrid1.Styles.Add(this.style1);
            this.smartGrid1.TabIndex = 3;
            this.smartGrid1.Text = "smartGrid1";
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column1.DataMember = "docnum";
            this.column1.HeaderText = "№";
            this.column1.Name = "column1";
            this.column1.Width = 115;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column2.DataMember = "date_format";
            this.column2.HeaderText = "Дата";
            this.column2.Name = "column2";
            // 
            // column3
            // 
            this.column3.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.column3.CellEdit = Resco.Controls.SmartGrid.CellEditType.CheckBox;
            this.column3.DataMember = "closed";
            this.column3.HeaderStyle = "style1";
            this.column3.HeaderText = "Статус";
            this.column3.Name = "column3";
            this.column3.Width = 48;
            // 
            // style1
            // 
            this.style1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.style1.Name = "style1";
            // 
            // uiElementPanelControl2
            // 
            this.uiElementPanelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiElementPanelControl2.Children.Add(this.l_Title);
            this.uiElementPanelControl2.Children.Add(this.uiLabel1);
            this.uiElementPanelControl2.Children.Add(this.tbSearch);
            this.uiElementPanelControl2.Name = "uiElementPanelControl2";
            this.uiElementPanelControl2.Size = new System.Drawing.Size(240, 48);
            this.uiElementPanelControl2.TabIndex = 4;
            // 
            // l_Title
            // 
            this.l_Title.AutoSize = false;
            this.l_Title.BackColor = System.Drawing.Color.Black;
            this.l_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.l_Title.ForeColor = System.Drawing.Color.White;
            this.l_Title.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            this.l_Title.Name = "l_Title";
            this.l_Title.Text = "ЩОДЕННИКИ";
            this.l_Title.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 2, 25, 0, 0, 147, 17);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 1;
            this.uiLabel1.Text = "Пошук за №, датою :";
            // 
            // tbSearch
            // 
            this.tbSearch.BackColor = System.Drawing.Color.Black;
            this.tbSearch.CaretColor = System.Drawing.Color.White;
            this.tbSearch.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tbSearch.ForeColor = System.Drawing.Color.White;
            this.tbSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 140, 22, 3, 0, 90, 23);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TabIndex = 2;
            this.tbSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearch_KeyPress);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            this.tbSearch.Click += new Resco.UIElements.UIMouseEventHandler(this.tbSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = ((System.Drawing.Image)(DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32")));
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Вiдправити в 1С";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // wfListJournal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.uiElementPanelControl2);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Name = "wfListJournal";
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.uiElementPanelControl2.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
    }
}
