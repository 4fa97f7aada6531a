/*
 * Edits the stack measurements of a single wfNomenclature held in DataContext: height, length,
 * width, coefficient, solid volume and grade. The numeric boxes are bound to the nomenclature
 * properties of the same names. TextChanged writes zero for unparseable input, and leaving a box
 * calls Refresh, which normalizes the coefficient, truncates width, recomputes stacked and solid
 * volume and rewrites every box. Outer code sets editability, grade handling and width precision
 * through SetReadOnly, SetSort, EnableSort, EnableWidth and ChangeProduction. The DataContext must
 * be a wfNomenclature before any text changes or Refresh runs, because those paths cast it
 * unconditionally.
 */
using System;
using Resco.UIElements;
using System.Drawing;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.wfResco;
using System.Windows.Forms;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// A 240 by 80 panel whose whole content is one grid of labelled text boxes; the data object
    /// arrives through DataContext, not through the constructor.
    /// </summary>
    public class wfStackPanel : UIUserPanel
    {
        private wfUITextBox tb_Height;
        private wfUITextBox tb_Length;
        private wfUITextBox tb_Width;
        private wfUITextBox tb_Volume;
        private wfUITextBox tb_Koef;
        private System.ComponentModel.IContainer components = null;

        private UIGridPanel uiGridPanel;
        private UITextBox tb_Sort;

        public decimal koef
        {
            // Without a wfNomenclature context this yields the neutral coefficient 1, while the
            // setter casts and throws.
            get { return this.DataContext is wfNomenclature ? ((wfNomenclature)DataContext).koef : 1;  }
            // Writes the model first and then shows the value with three decimals; stacked volume
            // is not recomputed here.
            set 
            {
                ((wfNomenclature)DataContext).koef = value;
                this.tb_Koef.Text = value.ToString("0.000");
            }
        }
        public decimal width
        {
            get { return this.DataContext is wfNomenclature ? ((wfNomenclature)DataContext).width : 0; }
            // The box always shows two decimals, whatever width precision ChangeProduction has
            // chosen.
            set 
            { 
                ((wfNomenclature)DataContext).width = value;
                this.tb_Width.Text = value.ToString("0.00");
            }
        }
        public decimal volume
        {
            get { return this.DataContext is wfNomenclature ? ((wfNomenclature)DataContext).volume : 0; }
            // Besides the solid volume, this derives the stacked volume through the koef getter,
            // so koef must be non-zero. For example, volume 8.4 with koef 0.7 gives stack_volume
            // 12.000.
            set 
            {
                ((wfNomenclature)DataContext).volume = value;
                ((wfNomenclature)DataContext).stack_volume = wfMath.Round(value / koef, 3);
                this.tb_Volume.Text = value.ToString("0.0000");
            }
        }

        /// <summary>
        /// Only builds the controls; bindings resolve once a DataContext is assigned.
        /// </summary>
        public wfStackPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose(), not from a finalizer,
        /// and then always lets the base panel release its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region конструктор
        /// <summary>
        /// Lays out a three-column, two-row grid: H, L, W on the first row and V, grade, K on the
        /// second, with each label sharing its cell with a text box. The numeric boxes bind Text to
        /// height, length, width, volume and koef with OnPropertyChanged updates. The grade box is
        /// unbound and read-only, and the volume box starts disabled. All boxes except the grade
        /// share the same KeyDown, TextChanged, LostFocus and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.tb_Height = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.tb_Length = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.tb_Width = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.tb_Volume = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.tb_Sort = new Resco.UIElements.UITextBox();
            this.tb_Koef = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 20, 36);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 6;
            uiLabel1.Text = "H,\r\nм";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = false;
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 20, 36);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 2;
            uiLabel2.Text = "L,\r\nм";
            uiLabel2.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = false;
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 20, 36);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 5;
            uiLabel3.Text = "W,\r\nм";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel4
            // 
            uiLabel4.AutoSize = false;
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 20, 36);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 6;
            uiLabel4.Text = "V,\r\nm3";
            uiLabel4.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel6
            // 
            uiLabel6.AutoSize = false;
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 20, 36);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.TabIndex = 9;
            uiLabel6.Text = "K";
            uiLabel6.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = false;
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 20, 36);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 5;
            uiLabel5.Text = "Кл\r\nЯк";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiGridPanel.CellPadding = new Resco.UIElements.Thickness(2);

            this.uiGridPanel.Children.Add(uiLabel1, 0, 0);
            this.uiGridPanel.Children.Add(tb_Height, 0, 0);  
            this.uiGridPanel.Children.Add(uiLabel2, 1, 0);
            this.uiGridPanel.Children.Add(tb_Length, 1, 0); 
            this.uiGridPanel.Children.Add(uiLabel3, 2, 0);
            this.uiGridPanel.Children.Add(tb_Width, 2, 0); 
            this.uiGridPanel.Children.Add(uiLabel4, 0, 1);
            this.uiGridPanel.Children.Add(tb_Volume, 0, 1); 
            this.uiGridPanel.Children.Add(uiLabel5, 1, 1); 
            this.uiGridPanel.Children.Add(tb_Sort, 1, 1);
            this.uiGridPanel.Children.Add(uiLabel6, 2, 1);
            this.uiGridPanel.Children.Add(tb_Koef, 2, 1);

            this.uiGridPanel.Columns.Add(new GridLinePosition(100, GridLineValueType.Content, true));
            this.uiGridPanel.Columns.Add(new GridLinePosition(100, GridLineValueType.Content, true));
            this.uiGridPanel.Columns.Add(new GridLinePosition(100, GridLineValueType.Content, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 80);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new GridLinePosition(100, GridLineValueType.Content, true));
            this.uiGridPanel.Rows.Add(new GridLinePosition(100, GridLineValueType.Content, true));

            // 
            // tb_Height
            // 
            this.tb_Height.BackColor = System.Drawing.Color.Black;
            this.tb_Height.CaretColor = System.Drawing.Color.White;
            this.tb_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Height.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tb_Height.ForeColor = System.Drawing.Color.White;
            this.tb_Height.IsNumeric = true;
            this.tb_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Height.Name = "tb_Height";
            this.tb_Height.NumScale = 2;
            this.tb_Height.TabIndex = 1;
            this.tb_Height.TextAlignment = Resco.Drawing.Alignment.Right;
            this.tb_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Height.TextChanged += new System.EventHandler(this.tb_TextChanged);
            this.tb_Height.LostFocus += new System.EventHandler(this.tb_LostFocus);
            this.tb_Height.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Length
            // 
            this.tb_Length.BackColor = System.Drawing.Color.Black;
            this.tb_Length.CaretColor = System.Drawing.Color.White;
            this.tb_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Length.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tb_Length.ForeColor = System.Drawing.Color.White;
            this.tb_Length.IsNumeric = true;
            this.tb_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Length.Name = "tb_Length";
            this.tb_Length.NumScale = 2;
            this.tb_Length.TabIndex = 2;
            this.tb_Length.TextAlignment = Resco.Drawing.Alignment.Right;
            this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Length.TextChanged += new System.EventHandler(this.tb_TextChanged);
            this.tb_Length.LostFocus += new System.EventHandler(this.tb_LostFocus);
            this.tb_Length.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Width
            // 
            this.tb_Width.BackColor = System.Drawing.Color.Black;
            this.tb_Width.CaretColor = System.Drawing.Color.White;
            this.tb_Width.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Width.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tb_Width.ForeColor = System.Drawing.Color.White;
            this.tb_Width.IsNumeric = true;
            this.tb_Width.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Width.Name = "tb_Width";
            this.tb_Width.NumScale = 2;
            this.tb_Width.TabIndex = 3;
            this.tb_Width.TextAlignment = Resco.Drawing.Alignment.Right;
            this.tb_Width.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Width.TextChanged += new System.EventHandler(this.tb_TextChanged);
            this.tb_Width.LostFocus += new System.EventHandler(this.tb_LostFocus);
            this.tb_Width.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Volume
            // 
            this.tb_Volume.BackColor = System.Drawing.Color.Black;
            this.tb_Volume.CaretColor = System.Drawing.Color.White;
            this.tb_Volume.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Volume.DisabledText.ForeColor = System.Drawing.Color.White;
            this.tb_Volume.Enabled = false;
            this.tb_Volume.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tb_Volume.ForeColor = System.Drawing.Color.White;
            this.tb_Volume.IsNumeric = true;
            this.tb_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Volume.Name = "tb_Volume";
            this.tb_Volume.NumScale = 4;
            this.tb_Volume.TabIndex = 3;
            this.tb_Volume.TextAlignment = Resco.Drawing.Alignment.Right;
            this.tb_Volume.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Volume.TextChanged += new System.EventHandler(this.tb_TextChanged);
            this.tb_Volume.LostFocus += new System.EventHandler(this.tb_LostFocus);
            this.tb_Volume.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Sort
            // 
            this.tb_Sort.BackColor = System.Drawing.Color.Black;
            this.tb_Sort.CaretColor = System.Drawing.Color.White;
            this.tb_Sort.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tb_Sort.ForeColor = System.Drawing.Color.White;
            this.tb_Sort.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Sort.Name = "tb_Sort";
            this.tb_Sort.ReadOnly = true;
            this.tb_Sort.TabIndex = 3;
            this.tb_Sort.Text = "-";
            this.tb_Sort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);            
            this.tb_Sort.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Koef
            // 
            this.tb_Koef.BackColor = System.Drawing.Color.Black;
            this.tb_Koef.CaretColor = System.Drawing.Color.White;
            this.tb_Koef.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "koef", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, true, "N3"));
            this.tb_Koef.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tb_Koef.ForeColor = System.Drawing.Color.White;
            this.tb_Koef.IsNumeric = true;
            this.tb_Koef.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 20, 4, 0, 4, 56, 28);
            this.tb_Koef.Name = "tb_Koef";
            this.tb_Koef.NumScale = 3;
            this.tb_Koef.TabIndex = 4;
            this.tb_Koef.TextAlignment = Resco.Drawing.Alignment.Right;
            this.tb_Koef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Koef.TextChanged += new System.EventHandler(this.tb_TextChanged);
            this.tb_Koef.LostFocus += new System.EventHandler(this.tb_LostFocus);
            this.tb_Koef.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // wfStackPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(uiGridPanel);
            this.Size = new System.Drawing.Size(240, 80);
            this.ResumeLayout();
        }

        #endregion

        private void tb_Click(object sender, UIMouseEventArgs e)
        {
            // Every control wired to this handler is a UITextBox, so the cast holds for all of
            // them.
            UITextBox tb = (UITextBox)sender;
            // The grade field is read-only text, so a click opens the grade picker instead of
            // selecting the text.
            if (tb == this.tb_Sort)
            {
                // The dialog is disposed when the using block ends, after its result has been
                // read.
                using (wfSort_Choice choice = new wfSort_Choice())
                {
                    // A cancelled dialog or an empty result leaves the current grade unchanged.
                    if (choice.ShowDialog() == DialogResult.OK && choice.Result != null)
                    {
                        // Without a wfNomenclature context the choice is dropped silently.
                        if (DataContext is wfNomenclature)
                        {
                            wfNomenclature nomenclature = (wfNomenclature)DataContext;
                            wfSort sort = (wfSort)choice.Result;
                            nomenclature.sort = sort;
                            tb_Sort.Text = sort.display_name;
                            // Focus goes back to the grade box, so Enter in it falls through the
                            // KeyDown switch without moving.
                            tb_Sort.Focus();
                        }

                    }
                }
            }
            else
            {
                // Other fields select all their text on click, so typing replaces the value.
                tb.SelectionStart = 0;
                tb.SelectionLength = tb.Text.Length;
            }
        }

        /// <summary>
        /// This is called when Enter is pressed in the last field; when it is null, focus stays
        /// put.
        /// </summary>
        public Action GiveAwayFocus = null;

        /// <summary>
        /// Enter moves through H, L, W, K in that order. From K, focus leaves the panel through
        /// GiveAwayFocus if it is set.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return share one key code, so either test matches the same key.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                // Dispatch is by the Name strings set in InitializeComponent, so renaming a box
                // silently drops it to the default case. tb_Sort always lands there.
                switch (((UITextBox)sender).Name)
                {
                    // Volume stays on itself and only reselects its text.
                    case "tb_Volume":                        
                        this.tb_Volume.Focus();
                        this.tb_Volume.SelectionStart = 0;
                        this.tb_Volume.SelectionLength = this.tb_Volume.Text.Length;
                        break;
                    case "tb_Height":                        
                        this.tb_Length.Focus();
                        this.tb_Length.SelectionStart = 0;
                        this.tb_Length.SelectionLength = this.tb_Length.Text.Length;
                        break;
                    case "tb_Length":                        
                        this.tb_Width.Focus();
                        this.tb_Width.SelectionStart = 0;
                        this.tb_Width.SelectionLength = this.tb_Width.Text.Length;
                        break;
                    case "tb_Width":                        
                        this.tb_Koef.Focus();
                        this.tb_Koef.SelectionStart = 0;
                        this.tb_Koef.SelectionLength = this.tb_Koef.Text.Length;
                        break;
                    case "tb_Koef":
                        if (this.GiveAwayFocus != null) this.GiveAwayFocus();
                        break;
                        
                    default:
                        break;
                }
            }
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            UITextBox tb = (UITextBox)sender;
            bool valid = true;
            try
            {
                // The parsed value is discarded; only success matters. Parsing uses the current
                // culture's decimal separator after trimming spaces.
                decimal dec = decimal.Parse(tb.Text.Trim());
            }
            catch
            {
                valid = false;
            }
            // This assumes the DataContext is a wfNomenclature. Unlike the property getters, a
            // missing context throws here.
            wfNomenclature nom = (wfNomenclature)this.DataContext;

            if (!valid)
            {
                // Unparseable text, including an empty field, stores zero for that field, and
                // Refresh then treats a zero dimension as absent.
                if (tb == tb_Height) nom.height = 0;
                if (tb == tb_Length) nom.length = 0;
                if (tb == tb_Width) nom.width = 0;
                if (tb == tb_Koef) nom.koef = 0;
                // Both volumes are cleared together so the stacked and solid figures never
                // disagree after a bad volume entry.
                if (tb == tb_Volume) nom.stack_volume = nom.volume = 0;
            }
            else
            {
                // When the stacked volume no longer matches H*L*W, height and length are zeroed so
                // that Refresh takes the volume-driven branch instead of overwriting it.
                if (tb== tb_Volume)
                if (wfMath.Round(nom.height * nom.length * nom.width, 3) != wfMath.Round(nom.stack_volume, 3))
                {
                    // With height and length at zero, Refresh computes stack_volume as volume /
                    // koef instead of H*L*W.
                    nom.height = 0;
                    nom.length = 0;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// These two must stay in step: the digit count used for truncation and the format used for
        /// display. ChangeProduction always sets both together.
        /// </summary>
        int widthDecimals = 2;
        string widthFormat = "0.00";

        /// <summary>  Обновление итоговой строки
        /// </summary>
        public override void Refresh()
        {
            // Throws if DataContext is not a wfNomenclature, unlike the property getters.
            wfNomenclature nom = (wfNomenclature)this.DataContext;
            // Zero would make the later volume / koef division throw, so it falls back to 1.
            if (nom.koef == 0) nom.koef = 1;
            // A coefficient above 1 is taken as entered inverted and replaced by its reciprocal,
            // so the stored value always ends up at most 1. For example, 1.25 becomes 0.800.
            if (nom.koef > 1) { nom.koef = 1 / nom.koef; this.tb_Koef.Text = nom.koef.ToString("0.000"); }
            // Width is truncated, not rounded, to the current precision, so with one decimal 2.47
            // becomes 2.4.
            nom.width = wfMath.Truncate(nom.width, this.widthDecimals);
            // Rounded copies drive the volume math, while the boxes below display the stored model
            // values.
            decimal height = wfMath.Round(nom.height, 2);
            decimal length = wfMath.Round(nom.length, 2);
            decimal width = wfMath.Round(nom.width, this.widthDecimals);
            decimal koef = wfMath.Round(nom.koef, 3);
            this.tb_Length.Text = nom.length.ToString("0.00");
            this.tb_Height.Text = nom.height.ToString("0.00");
            
            // The width shown is the already truncated value, so the box and the model agree.
            this.tb_Width.Text = nom.width.ToString(this.widthFormat);

            // When all three dimensions are non-zero, the stacked volume comes from them.
            // Otherwise it is derived back from the solid volume. For example, H 1.50, L 4.00, W
            // 2.00 gives 12.000 stacked, and with K 0.700 that gives 8.400 solid.
            if (height != 0 && length != 0 && width != 0)
                nom.stack_volume = wfMath.Round(height * length * width, 3);
            else
                nom.stack_volume = wfMath.Round(nom.volume / koef, 3);

            // The solid volume is always recomputed from the stacked volume, so a typed volume
            // survives only when a dimension is zero.
            nom.volume = wfMath.Round(nom.stack_volume * koef, 3);

            this.tb_Volume.Text = nom.volume.ToString("0.0000");

            // A missing grade shows as empty text, not the "-" placeholder set at construction.
            this.tb_Sort.Text = nom.sort != null ?  nom.sort.display_name : "";

            // The base refresh runs last, so it sees every box and model field already updated.
            base.Refresh();
        }

        /// <summary>
        /// Leaving any bound field normalizes the entry and recalculates both volumes.
        /// </summary>
        private void tb_LostFocus(object sender, EventArgs e)
        {
            // Refresh may rewrite the text of the box that is losing focus, which raises
            // TextChanged again with the normalized value.
            this.Refresh();
        }

        /// <summary>
        /// The five numeric fields are editable only for QualityChange; every other type disables
        /// them.
        /// </summary>
        public void SetReadOnly(wfTypeInvent arg)
        {
            // One boolean goes to all five numeric boxes; the grade box is left alone and is
            // handled by SetSort and EnableSort.
            this.tb_Koef.Enabled = this.tb_Width.Enabled = this.tb_Length.Enabled = this.tb_Height.Enabled = this.tb_Volume.Enabled =
                arg == wfTypeInvent.QualityChange;
        }

        /// <summary>
        /// The entry point of the Enter chain: focus lands on H with its text selected, so typing
        /// replaces it.
        /// </summary>
        public void TakeFocus()
        {
            tb_Height.Focus();
            this.tb_Height.SelectionStart = 0;
            this.tb_Height.SelectionLength = this.tb_Height.Text.Length;
        }

        /// <summary>
        /// With grades turned off, grade id 1 is forced and the field is locked. Display relies on
        /// sort resolving from sort_id.
        /// </summary>
        internal void SetSort(bool useSort)
        {
            if (!useSort)
            {
                var arg = this.DataContext as wfNomenclature;
                if (arg != null)
                {
                    arg.sort_id = 1;
                    tb_Sort.Text = arg.sort.display_name;
                    tb_Sort.Enabled = false;
                }
            }
            else tb_Sort.Enabled = true;
        }

        /// <summary>
        /// SetReadOnly also writes tb_Width.Enabled, so whichever of the two is called later wins.
        /// </summary>
        internal void EnableWidth(bool setWidth)
        {
            this.tb_Width.Enabled = setWidth;
        }

        /// <summary>
        /// The grade is assigned to the model and shown immediately; wfSort must be non-null
        /// because display_name is read without a check.
        /// </summary>
        internal void SetSort(wfSort wfSort)
        {
            var arg = this.DataContext as wfNomenclature;
            if (arg != null)
            {
                arg.sort = wfSort;
                tb_Sort.Text = wfSort.display_name;
            }
        }

        /// <summary>
        /// Only toggles the box; the model's grade is unchanged.
        /// </summary>
        internal void EnableSort(bool state)
        {
            tb_Sort.Enabled = state;
        }

        /// <summary>
        /// Production mode measures width to one decimal. Refresh re-truncates the stored width at
        /// once.
        /// </summary>
        internal void ChangeProduction(bool isProd)
        {
            if (isProd)
            {
                this.widthDecimals = 1;
                this.widthFormat = "0.0";
                this.tb_Width.NumScale = 1;
            }
            else
            {
                // Going back to two decimals cannot restore digits already cut, because Refresh
                // stored the truncated width in the model.
                this.widthDecimals = 2;
                this.widthFormat = "0.00";
                this.tb_Width.NumScale = 2;                
            }
            this.Refresh();
        }
    }
}
