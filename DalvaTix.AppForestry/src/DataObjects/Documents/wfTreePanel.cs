/*
 * Lets a user enter one tree's height class, diameter, length and volume against a wfNomenclature
 * that must be set as DataContext before any handler or public method runs, because each of them
 * casts it. Diameter, length and volume boxes bind their Text to the matching properties, while
 * the height class is chosen from a modal catalog dialog. Volume is looked up again when the
 * diameter box loses focus or a height class is picked. Enter moves focus from field to field and
 * ends by calling GiveAwayFocus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
  public class wfTreePanel : UIUserPanel
  {
    private UIGridPanel uiGridPanel1;
    private UITextBox tb_HeightClass;
    private wfUITextBox tb_Diameter;
    private System.ComponentModel.IContainer components = null;
    private wfUITextBox tb_Length;
    private wfUITextBox tb_Volume;

    /// <summary>
    /// Optional callback run when Enter is pressed in the length box; while it is null, Enter there
    /// does nothing.
    /// </summary>
    public Action GiveAwayFocus = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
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
      this.tb_HeightClass = new Resco.UIElements.UITextBox();
      this.tb_Diameter = new DalvaTix.AppForestry.wfResco.wfUITextBox();
      this.tb_Length = new DalvaTix.AppForestry.wfResco.wfUITextBox();
      this.tb_Volume = new DalvaTix.AppForestry.wfResco.wfUITextBox();
      Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel7 = new Resco.UIElements.UILabel();
      Resco.UIElements.UILabel uiLabel8 = new Resco.UIElements.UILabel();
      this.SuspendLayout();
      // 
      // uiLabel1
      // 
      uiLabel1.AutoSize = false;
      uiLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 62, 20);
      uiLabel1.Name = "uiLabel1";
      uiLabel1.Text = "Розряд";
      // 
      // uiLabel2
      // 
      uiLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 15, 0, 0, 0, 12, 18);
      uiLabel2.Name = "uiLabel2";
      uiLabel2.TabIndex = 2;
      uiLabel2.Text = "D";
      // 
      // uiLabel3
      // 
      uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 5, 0, 19, 18);
      uiLabel3.Name = "uiLabel3";
      uiLabel3.TabIndex = 3;
      uiLabel3.Text = "см";
      // 
      // uiLabel4
      // 
      uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 13, 0, 0, 0, 9, 18);
      uiLabel4.Name = "uiLabel4";
      uiLabel4.TabIndex = 4;
      uiLabel4.Text = "L";
      // 
      // uiLabel5
      // 
      uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 10, 0, 12, 18);
      uiLabel5.Name = "uiLabel5";
      uiLabel5.TabIndex = 5;
      uiLabel5.Text = "м";
      // 
      // uiLabel6
      // 
      uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Stretch, 5, 0, 0, 0, 10, 18);
      uiLabel6.Name = "uiLabel6";
      uiLabel6.TabIndex = 7;
      uiLabel6.Text = "V";
      // 
      // uiLabel7
      // 
      uiLabel7.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 21, 18);
      uiLabel7.Name = "uiLabel7";
      uiLabel7.TabIndex = 8;
      uiLabel7.Text = "м3";
      // 
      // uiLabel8
      // 
      uiLabel8.AutoSize = false;
      uiLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 18, 0, 0, 25, 17);
      uiLabel8.Name = "uiLabel8";
      uiLabel8.TabIndex = 9;
      uiLabel8.Text = "1.3м";
      // 
      // uiGridPanel1
      // 
      this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(5, 5, 5, 5);
      this.uiGridPanel1.Children.Add(uiLabel1, 0, 0);
      this.uiGridPanel1.Children.Add(this.tb_HeightClass, 0, 0);
      this.uiGridPanel1.Children.Add(uiLabel2, 1, 0);
      this.uiGridPanel1.Children.Add(uiLabel3, 1, 0);
      this.uiGridPanel1.Children.Add(this.tb_Diameter, 1, 0);
      this.uiGridPanel1.Children.Add(this.tb_Length, 1, 1);
      this.uiGridPanel1.Children.Add(uiLabel4, 1, 1);
      this.uiGridPanel1.Children.Add(uiLabel5, 1, 1);
      this.uiGridPanel1.Children.Add(uiLabel6, 0, 1);
      this.uiGridPanel1.Children.Add(uiLabel7, 0, 1);
      this.uiGridPanel1.Children.Add(uiLabel8, 1, 0);
      this.uiGridPanel1.Children.Add(this.tb_Volume, 0, 1);
      this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
      this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
      this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 240, 80);
      this.uiGridPanel1.Name = "uiGridPanel1";
      this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
      this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
      // 
      // tb_HeightClass
      // 
      this.tb_HeightClass.BackColor = System.Drawing.Color.Black;
      this.tb_HeightClass.CaretColor = System.Drawing.Color.White;
      this.tb_HeightClass.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
      this.tb_HeightClass.ForeColor = System.Drawing.Color.White;
      this.tb_HeightClass.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 52, 30);
      this.tb_HeightClass.Name = "tb_HeightClass";
      this.tb_HeightClass.ReadOnly = true;
      this.tb_HeightClass.TabIndex = 1;
      this.tb_HeightClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      this.tb_HeightClass.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
      // 
      // tb_Diameter
      // 
      this.tb_Diameter.BackColor = System.Drawing.Color.Black;
      this.tb_Diameter.CaretColor = System.Drawing.Color.White;
      this.tb_Diameter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "diameter", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.tb_Diameter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
      this.tb_Diameter.ForeColor = System.Drawing.Color.White;
      this.tb_Diameter.IsNumeric = true;
      this.tb_Diameter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 52, 30);
      this.tb_Diameter.Name = "tb_Diameter";
      this.tb_Diameter.TabIndex = 2;
      this.tb_Diameter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      this.tb_Diameter.TextChanged += new System.EventHandler(this.tb_TextChanged);
      this.tb_Diameter.LostFocus += new System.EventHandler(this.tb_LostFocus);
      this.tb_Diameter.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
      // 
      // tb_Length
      // 
      this.tb_Length.BackColor = System.Drawing.Color.Black;
      this.tb_Length.CaretColor = System.Drawing.Color.White;
      this.tb_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.tb_Length.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
      this.tb_Length.ForeColor = System.Drawing.Color.White;
      this.tb_Length.IsNumeric = true;
      this.tb_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 60, 30);
      this.tb_Length.Name = "tb_Length";
      this.tb_Length.NumScale = 2;
      this.tb_Length.TabIndex = 3;
      this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      this.tb_Length.TextChanged += new System.EventHandler(this.tb_TextChanged);
      this.tb_Length.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
      // 
      // tb_Volume
      // 
      this.tb_Volume.BackColor = System.Drawing.Color.Black;
      this.tb_Volume.CaretColor = System.Drawing.Color.White;
      this.tb_Volume.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.tb_Volume.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
      this.tb_Volume.ForeColor = System.Drawing.Color.White;
      this.tb_Volume.IsNumeric = true;
      this.tb_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 20, 0, 0, 0, 65, 30);
      this.tb_Volume.Name = "tb_Volume";
      this.tb_Volume.NumScale = 4;
      this.tb_Volume.TabIndex = 10;
      this.tb_Volume.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      this.tb_Volume.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
      // 
      // wfTreePanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Children.Add(this.uiGridPanel1);
      this.Size = new System.Drawing.Size(240, 80);
      this.ResumeLayout();
    }
    #endregion

    public wfTreePanel()
      : base()
    {
      // Builds the boxes and wires the handlers, so it must run before anything touches tb_Volume
      // or the other boxes.
      InitializeComponent();
    }

    public void RecalcVolume()
    {
      // The cast throws if DataContext is not a wfNomenclature.
      wfNomenclature dataContext = (wfNomenclature)this.DataContext;
      // Volume is looked up only when species, height class and a positive diameter are all set;
      // otherwise it is forced to 0 so a stale volume never survives a cleared input.
      if ((dataContext.breed_id > 0) && (dataContext.height_class_id > 0) && (dataContext.diameter) > 0M)
      {
        // The diameter is passed through wfMath.Round before the table lookup, so the lookup never
        // sees the raw typed value.
        dataContext.volume = wfCubatureTree.GetVolume(dataContext.breed_id, dataContext.height_class_id, Systems.wfMath.Round(dataContext.diameter));
        // A zero from the table is taken as a miss and retried under the parent species, so a real
        // zero volume also triggers the fallback.
        if (dataContext.volume == 0)
          dataContext.volume = wfCubatureTree.GetVolume(dataContext.breed.parent_id, dataContext.height_class_id, Systems.wfMath.Round(dataContext.diameter));
      }
      else
        dataContext.volume = 0;
      // Four decimals match the NumScale of 4 on tb_Volume, e.g. 0.12345 is shown as 0.1235.
      tb_Volume.Text = dataContext.volume.ToString("0.0000");
    }
    /// <summary>
    /// Writes the height class name into its box, which has no binding, and shows the volume with
    /// four decimals before the base repaint.
    /// </summary>
    public override void Refresh()
    {
      wfNomenclature dataContext = (wfNomenclature)this.DataContext;
      tb_Volume.Text = dataContext.volume.ToString("0.0000");
      // With no height class chosen the box is shown empty.
      tb_HeightClass.Text = (dataContext.height_class != null) ? dataContext.height_class.name : "";

      base.Refresh();
    }

    private void tb_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
    {
      // Every subscriber is one of the four boxes, so the cast holds for all events wired here.
      Resco.UIElements.UITextBox tb = (Resco.UIElements.UITextBox)sender;

      if (tb == tb_HeightClass)
      { 
        wfCatalogChoice frm = new wfCatalogChoice(typeof(wfHeightClass), "РОЗРЯД ВИСОТ");
        if (frm.ShowDialog() == DialogResult.OK)
        {
          // Cancelling or choosing nothing leaves the current height class and volume as they
          // were.
          if (frm.Result != null)
          {
            ((wfNomenclature)DataContext).height_class = (wfHeightClass)frm.Result;
            tb_HeightClass.Text = frm.Result.name;
            // Focus returns to the height class box, so the next Enter moves on to the diameter.
            tb_HeightClass.Focus();
            RecalcVolume();
          }
        }
        // The dialog is disposed whether or not a choice was made.
        frm.Dispose();
      }
      else
      {
        // Selecting all of the text lets new typing replace the old value.
        tb.SelectionStart = 0;
        tb.SelectionLength = tb.Text.Length;
      }
    }
    /// <summary>
    /// Enter walks height class, diameter, length, then hands focus to the owner through
    /// GiveAwayFocus; Enter in the volume box does nothing.
    /// </summary>
    private void tb_KeyDown(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
      {
        // The switch matches on Name, so it depends on the names set in InitializeComponent.
        switch (((Resco.UIElements.UITextBox)sender).Name)
        {
          case "tb_HeightClass":
            tb_Diameter.Focus();
            tb_Diameter.SelectionStart = 0;
            tb_Diameter.SelectionLength = tb_Diameter.Text.Length;
            break;
          case "tb_Diameter":
            tb_Length.Focus();
            tb_Length.SelectionStart = 0;
            tb_Length.SelectionLength = tb_Length.Text.Length;
            break;
          case "tb_Length":
            if (GiveAwayFocus != null)
              GiveAwayFocus.Invoke();
            break;
        }
      }
    }
    /// <summary>
    /// Only the diameter box subscribes here, so editing the length alone never triggers a new
    /// volume lookup.
    /// </summary>
    private void tb_LostFocus(object sender, EventArgs e)
    {
      RecalcVolume();
    }
    /// <summary>
    /// Text that fails to parse, such as an empty box or a lone minus sign, zeroes the bound value;
    /// a diameter also clears the volume because it can no longer be derived.
    /// </summary>
    private void tb_TextChanged(object sender, EventArgs e)
    {
      Resco.UIElements.UITextBox tb = (Resco.UIElements.UITextBox)sender;
      bool result = true;
      try
      {
        // The parsed value is thrown away; valid text reaches the model through the
        // OnPropertyChanged binding.
        decimal.Parse(tb.Text.Trim());
      }
      catch
      {
        result = false;
      }

      if (!result)
      {
        wfNomenclature nomen = (wfNomenclature)DataContext;
        // Zeroing the length leaves the volume alone, since RecalcVolume never reads the length.
        if (tb == tb_Length)
          nomen.length = 0;
        if (tb == tb_Diameter)
        {
          nomen.diameter = 0;
          nomen.volume = 0;
          // Keeps the shown volume in step with the zeroed model value.
          tb_Volume.Text = 0.0M.ToString("0.0000");
        }
      }
    }
    /// <summary>
    /// Every field, including the read-only height class, is enabled only for QualityChange and
    /// disabled for any other inventory type.
    /// </summary>
    public void SetReadOnly(wfTypeInvent arg)
    {
      UITextBox[] TBs = { tb_HeightClass, tb_Diameter, tb_Length, tb_Volume };
      bool tb_EnabledVar = arg == wfTypeInvent.QualityChange;
      foreach (var tb in TBs)
        tb.Enabled = tb_EnabledVar;
    }

    /// <summary>
    /// Opening the height class picker first puts the worker at the start of the Enter chain.
    /// </summary>
    public void TakeFocus()
    {
      // Passing tb_HeightClass as the sender takes the catalog branch, so the modal picker opens
      // at once.
      tb_Click(tb_HeightClass, new UIMouseEventArgs(tb_HeightClass));
    }
  }
}
