/*
 * A picker form lists wood-ticket fields and hands back the one the user taps. Its two
 * constructors fill a shared list in different ways. The parameterless one reads from the data
 * store for the current subdivision. The other one takes the rows of a given work contract. The
 * list view shows that list, and a quarter-name search narrows it to a subset. A caller reads
 * Result after the form closes with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Resco.Drawing;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Helpers;

using DalvaTix.AppForestry.wfResco;

using System.Linq;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfWoodTicket_Choice : wfBaseForm
    {
        /// <summary>
        /// Set only when a row is selected, so it stays null if the form is left with Back.
        /// </summary>
        public wfWoodTicketField Result;
        /// <summary>
        /// Filled once by whichever constructor ran, and kept as the base for every search so that
        /// clearing the search restores it.
        /// </summary>
        private readonly List<wfWoodTicketField> _fullList = new List<wfWoodTicketField>();
        private Resco.UIElements.UIListView uiListView1;
        private wfResco.wfUIButton btnBack;
        private wfResco.wfUIButton btnDown;
        private wfResco.wfUIButton btnUp;
        private Resco.UIElements.UITextBox uiTextSearch;
        private wfWoodTicket_DataTemplate DataTemplate;
        private wfWoodTicket_DataTemplate SelectedTemplate;
        private Resco.UIElements.UITextBoxButton btnSearch;
        private IContainer components = null;

        public wfWoodTicket_Choice()
        {
            InitializeComponent();
            // The list loads on a worker thread so the form can show at once; until it finishes
            // the list is empty and _fullList is still being filled, so a search started early
            // sees a partial list.
            var thread = new System.Threading.Thread(FillDataSource);
            thread.Start();
        }

        private void FillDataSource()
        {
            // Work-contract rows of the current subdivision; they decide which ticket fields may
            // be offered.
            var subDivQuarters = wfSqlManager.DataStore.Select<wfWorkContractField>(
                "subdivision_id", wfSystem.mySubDivision.id);
            // Maps each ticket docnum to its distinct field ids; e.g. rows (A,5), (A,5) and (A,7)
            // give A → [5, 7].
            var numbers = subDivQuarters.GroupBy(wcf => wcf.wood_ticket_docnum, wcf => wcf.field_id).ToDictionary(grp => grp.Key,
                                 grp => grp.Distinct().ToArray());

            var recent = DateTime.Today;
            // Valid today means date_from <= today <= date_to, both ends inclusive; newest
            // document date first.
            IEnumerable<int> ticketIds = wfSqlManager.DataStore.Select<wfWoodTicket>(
                new FilterCondition("subdivision_id", wfSystem.mySubDivision.id),
                new FilterCondition("marked", false),
                new FilterCondition("date_to", recent, FilterCondition.FilterOperator.GreaterThanOrEqual),
                new FilterCondition("date_from",recent,FilterCondition.FilterOperator.LessThanOrEqual)
               ).OrderByDescending(t => t.docdate).Select(t => t.id);
            foreach (int docId in ticketIds)
            {
                // The first query supplies only ids in date order, so each ticket is loaded again
                // here with its fields.
                var doc = wfSqlManager.DataStore.Select<wfWoodTicket>(docId);
                var docnum = doc.docnum;
                // A field is offered only if its ticket's docnum appears among this unit's
                // work-contract fields and the field id is listed under that docnum; a ticket with
                // no matching work-contract rows contributes nothing.
                _fullList.AddRange(doc.woodticket_fields.Where(wtf => !wtf.marked && numbers.ContainsKey(docnum) && numbers[docnum].Contains(wtf.field_id)));
            }
            // DataSource must be set on the UI thread, hence the invoke.
            uiListView1.UIInvokeIfRequired(l => l.DataSource = _fullList);
        }

        /// <summary>
        /// Builds the list from one contract's rows instead of the store, with no date or marked
        /// filter on the tickets themselves.
        /// </summary>
        public wfWoodTicket_Choice(wfWorkContract contract)
        {
            InitializeComponent();
            // Distinct on the anonymous pair removes contract rows naming the same field and
            // ticket twice.
            var fields = contract.workcontract_fields.Select(f => new { field = f.field, wood_ticket = f.wood_ticket }).Distinct();
            foreach (var f in fields)
            {
                // Rows lacking a field or ticket, or whose ticket belongs to another subdivision,
                // are skipped.
                if (f.field != null && f.wood_ticket != null && f.wood_ticket.subdivision_id == wfSystem.mySubDivision.id)
                {
                    // Only the first unmarked ticket field for that field is taken, so duplicates
                    // within one ticket are not listed.
                    var field = f.wood_ticket.woodticket_fields.FirstOrDefault(wtf => wtf.field == f.field && !wtf.marked);
                    if (field != null)
                        _fullList.Add(field);
                }
            }
            // Runs synchronously on the UI thread, unlike the parameterless constructor.
            uiListView1.DataSource = _fullList;
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // The cast holds because only the three arrow buttons are wired to this handler in
            // InitializeComponent.
            var sndr = (wfUIButton) sender;

            if (sndr == btnBack)
            {
                // Cancel with Result still null tells the caller nothing was chosen.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            // The up and down buttons scroll the list by 200 per press and leave the selection
            // alone.
            if (sndr == btnUp) uiListView1.PageUp(200);
            if (sndr == btnDown) uiListView1.PageDown(200);
        }

        private void uiListView1_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Selecting any row closes the form at once with that field as Result.
            var wfc = uiListView1.SelectedItem as wfWoodTicketField;
            if (wfc != null)
            {
                Result = wfc;
                DialogResult = DialogResult.OK;
                Close();
            }

        }

        private void uiTextSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the check button.
            if (e.KeyCode == Keys.Enter)
            {
                DoSearch();
            }
        }

        private void DoSearch()
        {
            // Greyed colours mark a search in progress; DoEvents repaints them before the filter
            // runs.
            uiTextSearch.BackColor = Color.DarkGray;
            uiTextSearch.ForeColor = Color.White;
            Application.DoEvents();

            // An empty or all-blank query shows the whole list again.
            if (uiTextSearch.Text.Trim() == "")
                uiListView1.DataSource = _fullList;
            else
                try
                {

                    // Matches a quarter name exactly after trimming, e.g. "12" finds quarter "12"
                    // but not "012"; any failure while filtering falls back to the full list.
                    uiListView1.DataSource = _fullList.Where(dt => dt.field.quarters.Any(q => q.quarter != null && q.quarter.name == uiTextSearch.Text.Trim())).ToArray();
                }
                catch { uiListView1.DataSource = _fullList; }
            // The normal colours come back after either branch, including the fallback.
            uiTextSearch.BackColor = Color.White;
            uiTextSearch.ForeColor = Color.Black;

        }

        private void btnSearch_Click(object sender, UIMouseEventArgs e)
        {
            DoSearch();
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Releases designer components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. A bottom-aligned list view draws normal and selected rows with two
        /// templates of the same size, the selected one on dark grey. The search box sits top-right
        /// with its check button. The back, up and down buttons sit along the bottom. Layout is
        /// suspended while the children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new wfResco.wfUIButton();
            this.btnDown = new wfResco.wfUIButton();
            this.btnUp = new wfResco.wfUIButton();
            this.uiListView1 = new Resco.UIElements.UIListView();
            this.DataTemplate = new DalvaTix.AppForestry.DataObjects.Documents.wfWoodTicket_DataTemplate();
            this.SelectedTemplate = new DalvaTix.AppForestry.DataObjects.Documents.wfWoodTicket_DataTemplate();
            this.uiTextSearch = new Resco.UIElements.UITextBox();
            this.btnSearch = new Resco.UIElements.UITextBoxButton();
            Resco.UIElements.UILabel uiLabel1;
            uiLabel1 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectedTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Children.Add(this.btnDown);
            this.uiMainPanelControl.Children.Add(this.btnUp);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВИБIР ЛIСОРУБНОГО КВИТКА";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiListView1);
            this.uiPanel.Children.Add(this.uiTextSearch);
            this.uiPanel.Children.Add(uiLabel1);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 5, 0, 0, 119, 17);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 2;
            uiLabel1.Text = "Пошук за № кв. :";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            ((Resco.UIElements.UILabel)(this.btnBack)).Image =  wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.Black;
            ((Resco.UIElements.UILabel)(this.btnDown)).Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.btnDown.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 214, 265, 0, 0, 60, 40);
            this.btnDown.Name = "btnDown";
            this.btnDown.TabIndex = 3;
            this.btnDown.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.Black;
            ((Resco.UIElements.UILabel)(this.btnUp)).Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.btnUp.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 65, 0, 60, 40);
            this.btnUp.Name = "btnUp";
            this.btnUp.TabIndex = 4;
            this.btnUp.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiListView1
            // 
            this.uiListView1.CellPadding = new Resco.UIElements.Thickness(2, 5, 2, 2);
            this.uiListView1.DataTemplate = this.DataTemplate;
            this.uiListView1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 205);
            this.uiListView1.Name = "uiListView1";
            this.uiListView1.SelectedDataTemplate = this.SelectedTemplate;
            this.uiListView1.SelectedIndexChanged += new Resco.UIElements.SelectedIndexChangedEventHandler(this.uiListView1_SelectedIndexChanged);
            // 
            // DataTemplate
            // 
            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 60);
            this.DataTemplate.Name = "DataTemplate";
            this.DataTemplate.TabIndex = 4;
            // 
            // SelectedTemplate
            // 
            this.SelectedTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectedTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 60);
            this.SelectedTemplate.Name = "SelectedTemplate";
            // 
            // uiTextSearch
            // 
            this.uiTextSearch.Buttons.Add(this.btnSearch);
            this.uiTextSearch.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.uiTextSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 115, 30);
            this.uiTextSearch.Name = "uiTextSearch";
            this.uiTextSearch.TabIndex = 1;
            this.uiTextSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiTextSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            ((Resco.UIElements.UILabel)(this.btnSearch)).Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.Check");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(20, 20);
            this.btnSearch.Click += new Resco.UIElements.UIMouseEventHandler(this.btnSearch_Click);
            // 
            // wfWoodTicket_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfWoodTicket_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectedTemplate.ResumeLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
