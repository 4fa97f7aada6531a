/*
 * Shows a list of work contracts, lets the user pick one and hands it back to the caller through
 * Result and DialogResult. Each constructor queries the data store once, keeps the matches in
 * full_list and binds them to the list view. Typing in the search box rebinds the view to a subset
 * of full_list, with no new query. Clicking a row reports OK and closes, while the back button
 * reports Cancel.
 */
using System;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using System.Linq;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfWorkContract_Choice : wfBaseForm
    {
        private System.ComponentModel.IContainer components = null;  // Required designer variable.
        /// <summary>
        /// Lists unmarked contracts that have a partner and at least one field line matching both
        /// the given ticket number and the given field id.
        /// </summary>
        public wfWorkContract_Choice(String ticket_docnum, int field_id)
        {
            // Result starts as null, so a caller that gets Cancel finds no contract.
            components = null; Result = null;

            InitializeComponent();

            uiCaption.Text = "ВИБІР БРИГАДИ";
            uiLabelSearch.Text = "Пошук за № договору :";
            uiListView1.DataSource = full_list = wfSqlManager.DataStore.Select<wfWorkContract>().Where(doc => (!doc.marked) && (doc.partner != null) && (doc.workcontract_fields.Count(wcf => (wcf.wood_ticket_docnum == ticket_docnum) && (wcf.field_id == field_id)) > 0)).ToArray();
        }

        /// <summary>
        /// Lists unmarked contracts whose partner has the given type and that have a field line in
        /// the device's own subdivision; for any other type, the designer caption and label text
        /// stay as they are.
        /// </summary>
        public wfWorkContract_Choice(wfTypePartner type)
        {
            components = null; Result = null;

            InitializeComponent();
            if (type == wfTypePartner.IndependentContractor) { uiCaption.Text = "ВИБІР ПІДРЯДНИКА"; uiLabelSearch.Text = "Пошук за № договору :"; }
            if (type == wfTypePartner.OwnTeam) { uiCaption.Text = "ВИБІР ВЛАСНОЇ БРИГАДИ"; uiLabelSearch.Text = "Пошук за № наряду :"; }

            uiListView1.DataSource = full_list = wfSqlManager.DataStore.Select<wfWorkContract>().Where(doc => (!doc.marked) && (doc.partner != null) && (doc.partner.type == type) && (doc.workcontract_fields.Count(f => f.subdivision_id == wfSystem.mySubDivision.id) > 0)).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uiButtonBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiButtonDown = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiButtonUp = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiTextSearch = new Resco.UIElements.UITextBox();
            this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
            this.uiLabelSearch = new Resco.UIElements.UILabel();
            this.uiListView1 = new Resco.UIElements.UIListView();
            this.DataTemplate = new wfWorkContract_DataTemplate();
            this.SelectedTemplate = new wfWorkContract_DataTemplate();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectedTemplate.SuspendLayout();
            this.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.uiButtonBack);
            this.uiMainPanelControl.Children.Add(this.uiButtonDown);
            this.uiMainPanelControl.Children.Add(this.uiButtonUp);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiPanel.Children.Add(this.uiTextSearch);
            this.uiPanel.Children.Add(this.uiLabelSearch);
            this.uiPanel.Children.Add(this.uiListView1);
            this.uiButtonBack.BackColor = System.Drawing.Color.Black;
            this.uiButtonBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.uiButtonBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 250, 0, 0, 60, 44);
            this.uiButtonBack.Name = "uiButtonBack";
            this.uiButtonBack.TabIndex = 2;
            this.uiButtonBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonBack_Click);
            this.uiButtonDown.BackColor = System.Drawing.Color.Black;
            this.uiButtonDown.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.uiButtonDown.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 160, 250, 0, 0, 60, 44);
            this.uiButtonDown.Name = "uiButtonDown";
            this.uiButtonDown.TabIndex = 3;
            this.uiButtonDown.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonDown_Click);
            this.uiButtonUp.BackColor = System.Drawing.Color.Black;
            this.uiButtonUp.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.uiButtonUp.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 62, 0, 60, 44);
            this.uiButtonUp.Name = "uiButtonUp";
            this.uiButtonUp.TabIndex = 4;
            this.uiButtonUp.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButtonUp_Click);
            this.uiTextSearch.Buttons.Add(this.uiTextBoxButton1);
            this.uiTextSearch.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.uiTextSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 70, 30);
            this.uiTextSearch.Name = "uiTextSearch";
            this.uiTextSearch.Padding = new Resco.UIElements.Thickness(2);
            this.uiTextSearch.TextChanged += new System.EventHandler(this.uiTextSearch_TextChanged);
            this.uiTextBoxButton1.Action = Resco.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.Off;
            this.uiTextBoxButton1.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.Focused;
            this.uiLabelSearch.AutoSize = false;
            this.uiLabelSearch.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabelSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 6, 0, 0, 170, 17);
            this.uiLabelSearch.Name = "uiLabelSearch";
            this.uiLabelSearch.TabIndex = 1;
            this.uiLabelSearch.Text = "Поиск по № документа :";
            this.uiLabelSearch.TextAlignment = Resco.Drawing.Alignment.BottomLeft;
            this.uiListView1.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiListView1.CellPadding = new Resco.UIElements.Thickness(10, 10, 10, 0);
            this.uiListView1.DataTemplate = this.DataTemplate;
            this.uiListView1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 29, 0, 0, 240, 205);
            this.uiListView1.Name = "uiListView1";
            this.uiListView1.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.uiListView1.SelectedDataTemplate = this.SelectedTemplate;
            this.uiListView1.TabIndex = 2;
            this.uiListView1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiListView1_Click);
            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 55);
            this.DataTemplate.Name = "DataTemplate";
            this.SelectedTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectedTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 238, 55);
            this.SelectedTemplate.Name = "SelectedTemplate";
            this.SelectedTemplate.TabIndex = 5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfWorkContract_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectedTemplate.ResumeLayout();
            this.ResumeLayout(false);
        }

        private DalvaTix.AppForestry.wfResco.wfUIButton uiButtonBack;
        private DalvaTix.AppForestry.wfResco.wfUIButton uiButtonDown;
        private DalvaTix.AppForestry.wfResco.wfUIButton uiButtonUp;
        private UITextBox uiTextSearch;
        private UITextBoxButton uiTextBoxButton1;
        private UILabel uiLabelSearch;
        private UIListView uiListView1;
        private wfWorkContract_DataTemplate DataTemplate;
        private wfWorkContract_DataTemplate SelectedTemplate;
        public wfWorkContract Result;
        /// <summary>
        /// Unfiltered query result that every search filters from.
        /// </summary>
        private wfWorkContract[] full_list;
        private void uiButtonBack_Click(object sender, UIMouseEventArgs e) { this.DialogResult = System.Windows.Forms.DialogResult.Cancel; this.Close(); }
        private void uiButtonDown_Click(object sender, UIMouseEventArgs e)
        {
            uiListView1.PageDown(200);
        }

        private void uiButtonUp_Click(object sender, UIMouseEventArgs e)
        {
            uiListView1.PageUp(200);
        }

        private void uiTextSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only text restores the full list; otherwise only contracts
                // whose number contains the trimmed text are shown, compared case-sensitively, and
                // any exception leaves the current list on screen.
                if (uiTextSearch.Text.Trim() == "") uiListView1.DataSource = full_list;
                else uiListView1.DataSource = full_list.Where(doc => doc.number.Contains(uiTextSearch.Text.Trim())).ToArray();
            }
            catch { }
        }


        private void uiListView1_Click(object sender, UIMouseEventArgs e)
        {
            // A click that leaves no contract selected does nothing and keeps the form open.
            if (uiListView1.SelectedItem is wfWorkContract)
            {
                Result = ((wfWorkContract)uiListView1.SelectedItem);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }
    }
}
