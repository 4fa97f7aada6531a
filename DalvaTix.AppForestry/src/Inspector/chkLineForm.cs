/*
 * Shows one line of a chkResults document at a time and records a yes or no answer for it. The
 * constructor stores the document and the starting line, then calls Refresh, which fills the
 * labels from doc_line and looks up its product through wfSqlManager.DataStore. A Yes or No click
 * sets the line's status, saves it, and moves doc_line to the next unchecked line of the same
 * document before calling Refresh again. The form closes when no unchecked line is left, or when
 * Close is clicked, which changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Resco.UIElements;
using Resco.Controls.AdvancedList;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.Inspector
{
    /// <summary>
    /// The panels uiMainPanelControl and uiPanel used in InitializeComponent are not declared here,
    /// so they come from wfBaseForm.
    /// </summary>
    public class chkLineForm : wfBaseForm
    {
        private wfUIButton btnYes;
        private wfUIButton btnNo;
        private wfUIButton btnClose;
        private UIGridPanel uiGridPanel1;
        private UILabel l_Number;
        private UILabel l_Production;
        private UILabel l_Breed;
        private UILabel l_Sort;
        private UILabel l_Dimensions;
        private UILabel l_Volume;
        private UILabel uiLabel0;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UILabel uiLabel3;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once in the constructor; only its labels collection is read, to find the next line.
        /// </summary>
        private chkResults theDoc = null;
        /// <summary>
        /// Public and replaced after each answer, so once the form closes it holds the last line
        /// that was shown.
        /// </summary>
        public chkResultsTable doc_line = null;

        /// <summary>
        /// The line must belong to doc, because the next-line search walks doc.labels.
        /// </summary>
        public chkLineForm(chkResults doc, chkResultsTable line)
        {
            // Must run before Refresh, because Refresh writes to the labels created here.
            InitializeComponent();
            theDoc = doc;
            doc_line = line;
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three buttons and a one-column grid of ten rows: six data labels, then four
        /// slots for description parts. The texts set here are overwritten by the first Refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnYes = new wfUIButton();
            this.btnNo = new wfUIButton();
            this.btnClose = new wfUIButton();
            this.uiGridPanel1 = new UIGridPanel();
            this.l_Number = new UILabel();
            this.l_Production = new UILabel();
            this.l_Breed = new UILabel();
            this.l_Sort = new UILabel();
            this.l_Dimensions = new UILabel();
            this.l_Volume = new UILabel();
            this.uiLabel0 = new UILabel();
            this.uiLabel1 = new UILabel();
            this.uiLabel2 = new UILabel();
            this.uiLabel3 = new UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnYes);
            this.uiMainPanelControl.Children.Add(this.btnNo);
            this.uiMainPanelControl.Children.Add(this.btnClose);
            this.uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.uiMainPanelControl.Size = new Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnYes
            // 
            this.btnYes.BackColor = Color.Black;
            this.btnYes.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.btnYes.ForeColor = Color.White;
            this.btnYes.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 70, 40);
            this.btnYes.Name = "btnYes";
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "ТАК";
            this.btnYes.Click += new UIMouseEventHandler(this.btn_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = Color.Black;
            this.btnNo.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.btnNo.ForeColor = Color.White;
            this.btnNo.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 198, 279, 0, 0, 70, 40);
            this.btnNo.Name = "btnNo";
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "HI";
            this.btnNo.Click += new UIMouseEventHandler(this.btn_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Black;
            this.btnClose.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 119, 261, 0, 0, 70, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Закрити";
            this.btnClose.Click += new UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.BackColor = Color.DimGray;
            this.uiGridPanel1.Children.Add(this.l_Number, 0, 0);
            this.uiGridPanel1.Children.Add(this.l_Production, 0, 1);
            this.uiGridPanel1.Children.Add(this.l_Breed, 0, 2);
            this.uiGridPanel1.Children.Add(this.l_Sort, 0, 3);
            this.uiGridPanel1.Children.Add(this.l_Dimensions, 0, 4);
            this.uiGridPanel1.Children.Add(this.l_Volume, 0, 5);
            this.uiGridPanel1.Children.Add(this.uiLabel0, 0, 6);
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 7);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 8);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 0, 9);
            this.uiGridPanel1.Columns.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.uiGridPanel1.ForeColor = Color.White;
            this.uiGridPanel1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100, default(GridLineValueType), true));
            // 
            // l_Number
            // 
            this.l_Number.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 47, 18);
            this.l_Number.Name = "l_Number";
            this.l_Number.Text = "Бирка";
            // 
            // l_Production
            // 
            this.l_Production.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 89, 18);
            this.l_Production.Name = "l_Production";
            this.l_Production.TabIndex = 1;
            this.l_Production.Text = "Продукцiя";
            // 
            // l_Breed
            // 
            this.l_Breed.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 57, 18);
            this.l_Breed.Name = "l_Breed";
            this.l_Breed.TabIndex = 2;
            this.l_Breed.Text = "Порода";
            // 
            // l_Sort
            // 
            this.l_Sort.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 126, 18);
            this.l_Sort.Name = "l_Sort";
            this.l_Sort.TabIndex = 3;
            this.l_Sort.Text = "Кл.Як. або Розряд";
            // 
            // l_Dimensions
            // 
            this.l_Dimensions.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 61, 18);
            this.l_Dimensions.Name = "l_Dimensions";
            this.l_Dimensions.TabIndex = 4;
            this.l_Dimensions.Text = "Розмiри";
            // 
            // l_Volume
            // 
            this.l_Volume.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 44, 18);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 5;
            this.l_Volume.Text = "Об'єм";
            // 
            // uiLabel0
            // 
            this.uiLabel0.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 20, 18);
            this.uiLabel0.Name = "uiLabel0";
            this.uiLabel0.TabIndex = 6;
            this.uiLabel0.Text = "ЛГ";
            // 
            // uiLabel1
            // 
            this.uiLabel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 78, 18);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 7;
            this.uiLabel1.Text = "Лiсництво";
            // 
            // uiLabel2
            // 
            this.uiLabel2.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 60, 18);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 8;
            this.uiLabel2.Text = "дiлянка";
            // 
            // uiLabel3
            // 
            this.uiLabel3.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 45, 18);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 9;
            this.uiLabel3.Text = "склад";
            // 
            // chkLineForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 294);
            this.Name = "chkLineForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        public override void Refresh()
        {
            // Refresh repaints every label from doc_line, so it runs again after doc_line is
            // switched to the next line.
            l_Number.Text = "Бирка: " + doc_line.str_number;
            // Looked up by production_id on every refresh. A missing product sends control to the
            // else branch, which blanks three labels.
            wfProduction production = wfSqlManager.DataStore.Select<wfProduction>((object)doc_line.production_id);
            if (production != null)
            {
                l_Production.Text = production.name;
                if (production.type == wfTypeProduction.Stack)
                {
                    // Stacks show length, height and width and have no grade, so the sort label is
                    // cleared.
                    l_Dimensions.Text = "L, м: " + doc_line.length + "; H, м: " + doc_line.height + "; W, м: " + doc_line.width;
                    l_Sort.Text = "";
                }
                else
                {
                    l_Dimensions.Text = "D, см: " + doc_line.diameter + "; L, м: " + doc_line.length;
                    // These are separate ifs, so a round type other than Assortment or Whip keeps
                    // the sort text from the previous line.
                    if (production.type == wfTypeProduction.Assortment)
                        l_Sort.Text = doc_line.sort_name != null ? "Кл.Як.: " + doc_line.sort_name : "";
                    if (production.type == wfTypeProduction.Whip)
                        l_Sort.Text = doc_line.height_class_name != null ? "Розряд: " + doc_line.height_class_name : "";
                }
            }
            else
            {
                l_Dimensions.Text = l_Sort.Text = l_Production.Text = "";
            }
            l_Breed.Text = doc_line.breed_name ?? "";
            // A zero or negative volume gives an empty label. Otherwise four decimals are shown,
            // so 1.5 appears as "1.5000".
            l_Volume.Text = doc_line.volume > 0 ? "Об'єм, м3: " + doc_line.volume.ToString("0.0000") : "";

            // Blank parts are dropped before indexing, so "A;;B" puts B in the second slot; a null
            // description throws here.
            string[] parts = doc_line.description.Split(';').Where(s => s.Trim() != "").ToArray();
            // Parts beyond the fourth are not shown.
            uiLabel0.Text = parts.Length > 0 ? parts[0] : "";
            uiLabel1.Text = parts.Length > 1 ? parts[1] : "";
            uiLabel2.Text = parts.Length > 2 ? parts[2] : "";
            uiLabel3.Text = parts.Length > 3 ? parts[3] : "";
            base.Refresh();
        }

        /// <summary>
        /// One handler serves all three buttons and tells them apart by sender.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            if (sender == btnClose)
            {
                Close();
            }
            else
            {
                // The status is saved and a sound plays before moving on, so each answer is stored
                // even if the form closes right after.
                if (sender == btnYes) doc_line.success = chkStatus.Yes;
                if (sender == btnNo) doc_line.success = chkStatus.No;
                doc_line.Save();
                System.Media.SystemSounds.Asterisk.Play();

                // First looks for an unchecked line with a higher label_id, then wraps around to
                // the lowest unchecked one below it.
                chkResultsTable next = theDoc.labels
                    .Where(l => l.success == chkStatus.Unknown && l.label_id > doc_line.label_id)
                    .OrderBy(l => l.label_id)
                    .FirstOrDefault();
                // Example: labels 1 to 5, current 3, with 4 and 5 already answered and 1
                // unchecked. The first query finds nothing, and this one returns 1. The current
                // line is excluded by the strict comparisons.
                if (next == null)
                {
                    next = theDoc.labels
                        .Where(l => l.success == chkStatus.Unknown && l.label_id < doc_line.label_id)
                        .OrderBy(l => l.label_id)
                        .FirstOrDefault();
                }

                // No unchecked lines remain, so the form closes by itself.
                if (next == null)
                {
                    Close();
                }
                else
                {
                    // The line is switched before Refresh so the labels show the new line.
                    doc_line = next;
                    Refresh();
                }
            }
        }
    }
}
