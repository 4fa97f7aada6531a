/*
 * Lets the user pick one permit plot accepted at a cutting site for their subdivision. The
 * constructor builds the list once and stores it in full_list. The search box only re-filters that
 * array and never queries the database again. Each row is the permit field that matches an
 * acceptance's docnum and field_id, with the newest permit date first. Buttons close the form and
 * leave the choice in Result: OK means continue, Yes means view, and Cancel leaves Result null.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resco.DetailView;
using Resco.UIElements;
using Resco.SmartGrid;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public class wfWoodTicket_Choice2 : wfBaseForm
    {
        private wfUIButton btnCancel;
        private wfUIButton btnNext;
        private wfUIButton btnShow;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UITextBox tbSearch;
        private Resco.UIElements.UIListView uiListView1;
        private wfWoodTicket_DataTemplate DataTemplate;
        private wfWoodTicket_DataTemplate SelectTemplate;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new wfUIButton();
            this.btnNext = new wfUIButton();
            this.btnShow = new wfUIButton();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.tbSearch = new Resco.UIElements.UITextBox();
            this.uiListView1 = new Resco.UIElements.UIListView();
            this.DataTemplate = new wfWoodTicket_DataTemplate();
            this.SelectTemplate = new wfWoodTicket_DataTemplate();
            uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectTemplate.SuspendLayout();
            this.SuspendLayout();

            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnNext);
            this.uiMainPanelControl.Children.Add(this.btnShow);

            uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            uiMainPanelControl.Size = new System.Drawing.Size(240, 294);

            this.uiCaption.Text = "ПРИЙМАННЯ НА ЛІСОСІЦІ";

            this.uiPanel.Children.Add(this.uiLabel1);
            this.uiPanel.Children.Add(this.tbSearch);
            this.uiPanel.Children.Add(this.uiListView1);

            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.btnNext.BackColor = System.Drawing.Color.Black;
            this.btnNext.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnNext.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 209, 277, 0, 0, 60, 40);
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 3;
            this.btnNext.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.btnShow.BackColor = System.Drawing.Color.Black;
            this.btnShow.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.btnShow.ForeColor = System.Drawing.Color.White;
            this.btnShow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 115, 271, 0, 0, 100, 40);
            this.btnShow.Name = "btnShow";
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "Перегляд";
            this.btnShow.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 2, 3, 0, 0, 159, 17);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Пошук за № кварталу:";
            this.tbSearch.BackColor = System.Drawing.Color.Black;
            this.tbSearch.CaretColor = System.Drawing.Color.White;
            this.tbSearch.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tbSearch.ForeColor = System.Drawing.Color.White;
            this.tbSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 3, 0, 77, 23);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TabIndex = 1;
            this.tbSearch.TextChanged += new EventHandler(tbSearch_TextChanged);
            this.tbSearch.Click += new UIMouseEventHandler(tbSearch_Click);

            this.uiListView1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiListView1.DataTemplate = this.DataTemplate;
            this.uiListView1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, -3, 240, 215);
            this.uiListView1.Name = "uiListView1";
            this.uiListView1.SelectedDataTemplate = this.SelectTemplate;
            this.uiListView1.TabIndex = 2;

            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 40);
            this.DataTemplate.Name = "DataTemplate";
            this.SelectTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 40);
            this.SelectTemplate.Name = "SelectTemplate";
            // 
            // wfWoodTicket_Choice2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfWoodTicket_Choice2";
            uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectTemplate.ResumeLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Unfiltered rows built once in the constructor; every search filters this array, and an
        /// empty search restores it.
        /// </summary>
        wfWoodTicketField[] full_list = new wfWoodTicketField[0];
        /// <summary>
        /// The chosen row, set only by btnNext or btnShow; the caller tells the two apart by
        /// DialogResult OK or Yes.
        /// </summary>
        public wfWoodTicketField Result = null;

        public wfWoodTicket_Choice2() : base()
        {
            InitializeComponent();

            // Distinct on the anonymous pair compares by value, so two acceptances with docnum A
            // and field 5 give one row. Pairs whose ticket or field is not found are dropped.
            // Sorting by ticket date happens before mapping to the ticket's field entry, so the
            // newest permit stays first.
            uiListView1.DataSource =
                       wfSqlManager.DataStore.Select<wfAccept>(
                        new OpenNETCF.ORM.FilterCondition[] {
                        new OpenNETCF.ORM.FilterCondition("subdivision_id", wfSystem.mySubDivision.id),
                        new OpenNETCF.ORM.FilterCondition("type", wfTypeAccept.CuttingArea) }, false)
                   .Where(accept =>
                       accept.wood_ticket_docnum != null
                       && accept.wood_ticket_docnum != ""
                       && accept.field_id > 0)
                   .Select(accept => new { wood_ticket_docnum = accept.wood_ticket_docnum, field_id = accept.field_id })
                   .Distinct()
                   .Select(obj1 => new
                   {
                       ticket = wfSqlManager.DataStore.Select<wfWoodTicket>("docnum", obj1.wood_ticket_docnum).FirstOrDefault(),
                       field = wfSqlManager.DataStore.Select<wfField>(obj1.field_id)
                   })
                   .Where(obj2 => obj2.ticket != null && obj2.field != null)
                   .OrderByDescending(obj2 => obj2.ticket.docdate)
                   .Select(obj2 => obj2.ticket.woodticket_fields.Where(wtf => wtf.field_id == obj2.field.id).FirstOrDefault())
                   .Where(obj3 => obj3 != null)
                   .ToArray();

            // The cast holds because ToArray above yields wfWoodTicketField[].
            full_list = (wfWoodTicketField[])uiListView1.DataSource;
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel": DialogResult = DialogResult.Cancel; Close(); break;
                case "btnDown": uiListView1.PageDown(200); break;
                case "btnUp": uiListView1.PageUp(200); break;
                case "btnNext":
                    {
                        // With nothing selected, the click does nothing and the form stays open.
                        if (uiListView1.SelectedItem is wfWoodTicketField)
                        {
                            Result = (wfWoodTicketField)uiListView1.SelectedItem;
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        break;
                    }
                case "btnShow":
                    {
                        if (uiListView1.SelectedItem is wfWoodTicketField)
                        {
                            Result = (wfWoodTicketField)uiListView1.SelectedItem;
                            DialogResult = DialogResult.Yes;
                            Close();
                        }
                        break;
                    }
            }
        }

        private void tbSearch_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Selecting all the text makes the next keystroke replace the previous block number
            // instead of appending to it.
            tbSearch.SelectionStart = 0;
            tbSearch.SelectionLength = tbSearch.Text.Length;
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty. Otherwise a row stays if any of its quarter
            // names equals the trimmed text exactly, so typing 12 does not match 120. Any
            // exception while filtering shows the full list.
            if (tbSearch.Text.Trim() == "")
                uiListView1.DataSource = full_list;
            else
                try { uiListView1.DataSource = full_list.Where(dt => dt.field.quarters.Count(q => q.quarter.name == tbSearch.Text.Trim()) > 0).ToArray(); }
                catch { uiListView1.DataSource = full_list; }
        }
    }
}
