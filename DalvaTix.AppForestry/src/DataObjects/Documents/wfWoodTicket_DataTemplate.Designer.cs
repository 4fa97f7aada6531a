namespace DalvaTix.AppForestry.DataObjects.Documents
{
  partial class wfWoodTicket_DataTemplate
  {
    /** 
     * Required designer variable.
     */
    private System.ComponentModel.IContainer components = null;

    /** 
     * Clean up any resources being used.
     *
     * @param disposing true if managed resources should be disposed; otherwise, false.
     */
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /** 
     * Required method for Designer support - do not modify
     * the contents of this method with the code editor.
     */
    private void InitializeComponent()
    {
      this.l_fieldName = new Resco.UIElements.UILabel();
      this.l_Area = new Resco.UIElements.UILabel();
      this.l_ticket = new Resco.UIElements.UILabel();
      this.l_type = new Resco.UIElements.UILabel();
      this.SuspendLayout();
      // 
      // l_fieldName
      // 
      this.l_fieldName.AutoSize = false;
      this.l_fieldName.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "field", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.l_fieldName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.l_fieldName.ForeColor = System.Drawing.Color.White;
      this.l_fieldName.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 159, 36);
      this.l_fieldName.Name = "l_fieldName";
      // 
      // l_Area
      // 
      this.l_Area.AutoSize = false;
      this.l_Area.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "area", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.l_Area.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.l_Area.ForeColor = System.Drawing.Color.White;
      this.l_Area.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 75, 37);
      this.l_Area.Name = "l_Area";
      this.l_Area.TabIndex = 1;
      this.l_Area.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
      this.l_Area.TextFormat = "S {0} ГА";
      // 
      // l_ticket
      // 
      this.l_ticket.AutoSize = false;
      this.l_ticket.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "parent.ticket_num", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.l_ticket.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.l_ticket.ForeColor = System.Drawing.Color.White;
      this.l_ticket.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 2, 101, 17);
      this.l_ticket.Name = "l_ticket";
      this.l_ticket.TabIndex = 2;
      this.l_ticket.TextAlignment = Resco.Drawing.Alignment.BottomLeft;
      this.l_ticket.TextFormat = "ЛК № {0}";
      // 
      // l_type
      // 
      this.l_type.AutoSize = false;
      this.l_type.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "parent.cut_name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
      this.l_type.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.l_type.ForeColor = System.Drawing.Color.White;
      this.l_type.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 2, 133, 17);
      this.l_type.Name = "l_type";
      this.l_type.TabIndex = 3;
      this.l_type.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
      this.l_type.TextFormat = "Вид рубки {0}";
      // 
      // wfWoodTicket_DataTemplate
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.Black;
      this.Children.Add(this.l_fieldName);
      this.Children.Add(this.l_Area);
      this.Children.Add(this.l_ticket);
      this.Children.Add(this.l_type);
      this.Padding = new Resco.UIElements.Thickness(3);
      this.RoundedCornerRadius = 10;
      this.Size = new System.Drawing.Size(240, 60);
      this.ResumeLayout();

    }

    #endregion

  }
}
