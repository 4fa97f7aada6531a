/*
 * Shows a five-row grid with the number of items of each production kind in a document and their
 * summed volume. Assigning an array to content runs one filter per kind over it and writes each
 * count and volume sum as bare text into a pair of labels. The labels' TextFormat strings add the
 * unit text to each value. Row 2 visibility is shared state: the content setter hides it for sale
 * arrays and hideWhip shows or hides it at any time, so whichever runs last decides.
 */
using System;
using System.Collections.Generic;
using Resco.Controls.DetailView;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Resco.Drawing;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects;
using Systems = DalvaTix.AppForestry.Systems;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Objects.Enumerations;
using System.Globalization;


namespace DalvaTix.AppForestry.Systems.Forms
{
    /// <summary>
    /// Summary panel of item counts and volumes per production kind. Grid rows: 0 assortments, 1
    /// stacks, 2 whips, 3 lots (Package), 4 total.
    /// </summary>
    public class wfTotals : Resco.UIElements.UIUserPanel
    {
        /// <summary>
        /// The grid has five rows of equal height and three columns at 40, 25 and 35 percent.
        /// Column 0 holds captions, column 1 counts and column 2 volumes.
        /// </summary>
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel uiLabel3;
        private Resco.UIElements.UILabel uiLabel4;
        private Resco.UIElements.UILabel l_count0;
        private Resco.UIElements.UILabel l_volume0;
        private Resco.UIElements.UILabel l_count1;
        private Resco.UIElements.UILabel l_volume1;
        private Resco.UIElements.UILabel l_count2;
        private Resco.UIElements.UILabel l_volume2;
        private Resco.UIElements.UILabel l_count3;
        private Resco.UIElements.UILabel l_volume3;
        private Resco.UIElements.UILabel uiLabel5;
        private Resco.UIElements.UILabel l_count5;
        private Resco.UIElements.UILabel l_volume5;
        /// <summary>
        /// Until content is first set, every value label shows its designer placeholder text.
        /// </summary>
        public wfTotals()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Example: 3 assortments of 1.2, 0.8 and 2.0 plus 1 stack of 4.5 give row 0 "3 шт." and
        /// "4.0000 м3", row 1 "1 шт." and "4.5000 м3", and the total "4 шт." and "8.5000 м3".
        /// </summary>
        public wfNomenclature[] content
        {
            get
            {
                // Reading always returns null; the panel keeps no reference to the array it was
                // given.
                return null;

            }
            set
            {
                // A null list shows zero in every row rather than leaving the designer
                // placeholders "999" and "999.999".
                if (value == null)
                {
                    // The whip labels are reset here too, but row 2 visibility is left as it was.
                    l_count0.Text = l_count1.Text = l_count2.Text = l_count3.Text = l_count5.Text = "0";
                    // Volumes are formatted in the current culture while counts use the invariant
                    // culture, so the decimal separator of volumes follows the device settings.
                    l_volume0.Text = l_volume1.Text = l_volume2.Text = l_volume3.Text = l_volume5.Text = (0m).ToString("0.0000");
                }
                else
                {
                    {
                        // Every item must have a non-null production, or this query throws. An
                        // empty match gives a count of 0 and a volume sum of 0.
                        var q = (from n in value
                                 where n.production.type == wfTypeProduction.Assortment
                                 select n).ToList();
                        l_count0.Text = q.Count().ToString(CultureInfo.InvariantCulture);
                        // The label's TextFormat appends the unit, so a sum of 12.5 is shown as
                        // "12.5000 м3".
                        l_volume0.Text = q.Sum(n => n.volume).ToString("0.0000");
                    }
                    {
                        var q = (from n in value
                                 where n.production.type == wfTypeProduction.Package
                                 select n).ToList();
                        // Package items go into the lots row (row 3), whose labels carry the
                        // suffix 5.
                        l_count5.Text = q.Count().ToString(CultureInfo.InvariantCulture);
                        l_volume5.Text = q.Sum(n => n.volume).ToString("0.0000");
                    }
                    {
                        var q = (from n in value
                                 where n.production.type == wfTypeProduction.Stack
                                 select n).ToList();
                        // Each block filters the whole array again, so the cost is one pass per
                        // kind plus the total.
                        l_count1.Text = q.Count().ToString(CultureInfo.InvariantCulture);
                        l_volume1.Text = q.Sum(n => n.volume).ToString("0.0000");
                    }
                    // For sale documents the whip labels are not updated, because row 2 is hidden
                    // below.
                    if (!(value is wfSaleNomenclature[]))
                    {
                        var q = (from n in value
                                 where n.production.type == wfTypeProduction.Whip
                                 select n).ToList();
                        l_count2.Text = q.Count().ToString(CultureInfo.InvariantCulture);
                        l_volume2.Text = q.Sum(n => n.volume).ToString("0.0000");
                    }
                    // The total counts every item, including kinds with no row of their own, so it
                    // can be larger than the sum of the rows above.
                    l_count3.Text = value.Length.ToString(CultureInfo.InvariantCulture);
                    // l_count3 and l_volume3 are placed in grid row 4, the total row, not in row
                    // 3.
                    l_volume3.Text = value.Sum(n => n.volume).ToString("0.0000");
                    // This only hides the whip row. It is never shown again here for a later
                    // non-sale list; use hideWhip for that.
                    if (value is wfSaleNomenclature[])
                        uiGridPanel1.Rows[2].Visible = false;
                }
            }
        }
        /// <summary>
        /// Row index 2 must stay the whip row in InitializeComponent for this property and the
        /// content setter to work.
        /// </summary>
        public bool hideWhip
        {
            get
            {
                // This reports true whenever row 2 is hidden, including when the content setter
                // hid it for a sale array.
                return !uiGridPanel1.Rows[2].Visible;
            }
            set
            {
                // Setting false makes the whip row visible again after a sale array hid it. This
                // must be set after content, because a later sale array hides the row again.
                uiGridPanel1.Rows[2].Visible = !value;
            }
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose and only if a container
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base panel is always disposed, after the components.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.uiLabel3 = new Resco.UIElements.UILabel();
            this.uiLabel4 = new Resco.UIElements.UILabel();
            this.l_count0 = new Resco.UIElements.UILabel();
            this.l_volume0 = new Resco.UIElements.UILabel();
            this.l_count1 = new Resco.UIElements.UILabel();
            this.l_volume1 = new Resco.UIElements.UILabel();
            this.l_count2 = new Resco.UIElements.UILabel();
            this.l_volume2 = new Resco.UIElements.UILabel();
            this.l_count3 = new Resco.UIElements.UILabel();
            this.l_volume3 = new Resco.UIElements.UILabel();
            this.uiLabel5 = new Resco.UIElements.UILabel();
            this.l_count5 = new Resco.UIElements.UILabel();
            this.l_volume5 = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 0, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel4, 0, 4);
            this.uiGridPanel1.Children.Add(this.l_count0, 1, 0);
            this.uiGridPanel1.Children.Add(this.l_volume0, 2, 0);
            this.uiGridPanel1.Children.Add(this.l_count1, 1, 1);
            this.uiGridPanel1.Children.Add(this.l_volume1, 2, 1);
            this.uiGridPanel1.Children.Add(this.l_count2, 1, 2);
            this.uiGridPanel1.Children.Add(this.l_volume2, 2, 2);
            this.uiGridPanel1.Children.Add(this.l_count3, 1, 4);
            this.uiGridPanel1.Children.Add(this.l_volume3, 2, 4);
            this.uiGridPanel1.Children.Add(this.uiLabel5, 0, 3);
            this.uiGridPanel1.Children.Add(this.l_count5, 1, 3);
            this.uiGridPanel1.Children.Add(this.l_volume5, 2, 3);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(40D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(25D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(35D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiGridPanel1.ForeColor = System.Drawing.Color.White;
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 70);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.BorderThickness = 1;
            this.uiLabel1.ForeColor = System.Drawing.Color.Black;
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 96, 14);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.uiLabel1.Text = "Сортименти";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.BorderThickness = 1;
            this.uiLabel2.ForeColor = System.Drawing.Color.Black;
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 96, 14);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "Штабеля";
            this.uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = false;
            this.uiLabel3.BorderThickness = 1;
            this.uiLabel3.ForeColor = System.Drawing.Color.Black;
            this.uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 96, 14);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.uiLabel3.TabIndex = 2;
            this.uiLabel3.Text = "Хлисти";
            this.uiLabel3.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = false;
            this.uiLabel4.BorderThickness = 1;
            this.uiLabel4.ForeColor = System.Drawing.Color.Black;
            this.uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 96, 14);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.Text = "Разом";
            this.uiLabel4.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // l_count0
            // 
            this.l_count0.AutoSize = false;
            this.l_count0.BackColor = System.Drawing.Color.Black;
            this.l_count0.BorderColor = System.Drawing.Color.White;
            this.l_count0.BorderThickness = 1;
            this.l_count0.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 60, 14);
            this.l_count0.Name = "l_count0";
            this.l_count0.TabIndex = 4;
            this.l_count0.Text = "999";
            this.l_count0.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_count0.TextFormat = "{0} шт.";
            // 
            // l_volume0
            // 
            this.l_volume0.AutoSize = false;
            this.l_volume0.BackColor = System.Drawing.Color.Black;
            this.l_volume0.BorderColor = System.Drawing.Color.White;
            this.l_volume0.BorderThickness = 1;
            this.l_volume0.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 84, 14);
            this.l_volume0.Name = "l_volume0";
            this.l_volume0.TabIndex = 5;
            this.l_volume0.Text = "999.999";
            this.l_volume0.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_volume0.TextFormat = "{0} м3";
            // 
            // l_count1
            // 
            this.l_count1.AutoSize = false;
            this.l_count1.BackColor = System.Drawing.Color.Black;
            this.l_count1.BorderColor = System.Drawing.Color.White;
            this.l_count1.BorderThickness = 1;
            this.l_count1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 60, 14);
            this.l_count1.Name = "l_count1";
            this.l_count1.TabIndex = 6;
            this.l_count1.Text = "999";
            this.l_count1.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_count1.TextFormat = "{0} шт.";
            // 
            // l_volume1
            // 
            this.l_volume1.AutoSize = false;
            this.l_volume1.BackColor = System.Drawing.Color.Black;
            this.l_volume1.BorderColor = System.Drawing.Color.White;
            this.l_volume1.BorderThickness = 1;
            this.l_volume1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 84, 14);
            this.l_volume1.Name = "l_volume1";
            this.l_volume1.TabIndex = 7;
            this.l_volume1.Text = "999.999";
            this.l_volume1.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_volume1.TextFormat = "{0} м3";
            // 
            // l_count2
            // 
            this.l_count2.AutoSize = false;
            this.l_count2.BackColor = System.Drawing.Color.Black;
            this.l_count2.BorderColor = System.Drawing.Color.White;
            this.l_count2.BorderThickness = 1;
            this.l_count2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 60, 14);
            this.l_count2.Name = "l_count2";
            this.l_count2.TabIndex = 8;
            this.l_count2.Text = "999";
            this.l_count2.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_count2.TextFormat = "{0} шт.";
            // 
            // l_volume2
            // 
            this.l_volume2.AutoSize = false;
            this.l_volume2.BackColor = System.Drawing.Color.Black;
            this.l_volume2.BorderColor = System.Drawing.Color.White;
            this.l_volume2.BorderThickness = 1;
            this.l_volume2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 84, 14);
            this.l_volume2.Name = "l_volume2";
            this.l_volume2.TabIndex = 9;
            this.l_volume2.Text = "999.999";
            this.l_volume2.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_volume2.TextFormat = "{0} м3";
            // 
            // l_count3
            // 
            this.l_count3.AutoSize = false;
            this.l_count3.BackColor = System.Drawing.Color.Black;
            this.l_count3.BorderColor = System.Drawing.Color.White;
            this.l_count3.BorderThickness = 1;
            this.l_count3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 60, 14);
            this.l_count3.Name = "l_count3";
            this.l_count3.TabIndex = 10;
            this.l_count3.Text = "999";
            this.l_count3.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_count3.TextFormat = "{0} шт.";
            // 
            // l_volume3
            // 
            this.l_volume3.AutoSize = false;
            this.l_volume3.BackColor = System.Drawing.Color.Black;
            this.l_volume3.BorderColor = System.Drawing.Color.White;
            this.l_volume3.BorderThickness = 1;
            this.l_volume3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 84, 14);
            this.l_volume3.Name = "l_volume3";
            this.l_volume3.TabIndex = 11;
            this.l_volume3.Text = "999.999";
            this.l_volume3.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_volume3.TextFormat = "{0} м3";
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = false;
            this.uiLabel5.BorderThickness = 1;
            this.uiLabel5.ForeColor = System.Drawing.Color.Black;
            this.uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 96, 14);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.uiLabel5.TabIndex = 2;
            this.uiLabel5.Text = "Партія";
            this.uiLabel5.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // l_count5
            // 
            this.l_count5.AutoSize = false;
            this.l_count5.BackColor = System.Drawing.Color.Black;
            this.l_count5.BorderColor = System.Drawing.Color.White;
            this.l_count5.BorderThickness = 1;
            this.l_count5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 60, 14);
            this.l_count5.Name = "l_count5";
            this.l_count5.TabIndex = 8;
            this.l_count5.Text = "999";
            this.l_count5.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_count5.TextFormat = "{0} шт.";
            // 
            // l_volume5
            // 
            this.l_volume5.AutoSize = false;
            this.l_volume5.BackColor = System.Drawing.Color.Black;
            this.l_volume5.BorderColor = System.Drawing.Color.White;
            this.l_volume5.BorderThickness = 1;
            this.l_volume5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 84, 14);
            this.l_volume5.Name = "l_volume5";
            this.l_volume5.TabIndex = 9;
            this.l_volume5.Text = "999.999";
            this.l_volume5.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.l_volume5.TextFormat = "{0} м3";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.uiGridPanel1);
            this.Size = new System.Drawing.Size(240,70);
            this.ResumeLayout();
        }

        #endregion
    }
}
