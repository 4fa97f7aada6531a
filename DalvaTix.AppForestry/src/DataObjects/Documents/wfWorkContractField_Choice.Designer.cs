namespace DalvaTix.AppForestry.DataObjects.Documents
{
  partial class wfWorkContractField_Choice
  {
    /// <summary>
    /// Обязательная переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором форм Windows

    private wfWorkContractField[] full_list=null;

    /// <summary>
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
      this.btnDown = new DalvaTix.AppForestry.wfResco.wfUIButton();
      this.btnUp = new DalvaTix.AppForestry.wfResco.wfUIButton();
      this.uiListView1 = new Resco.UIElements.UIListView();
      this.Data_Template = new DalvaTix.AppForestry.DataObjects.Documents.wfWorkContractField_Template();
      this.Selected_Template = new DalvaTix.AppForestry.DataObjects.Documents.wfWorkContractField_Template();
      this.uiTextSearch = new Resco.UIElements.UITextBox();
      Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
      
      this.uiMainPanelControl.SuspendElementLayout();
      this.Data_Template.SuspendLayout();
      this.Selected_Template.SuspendLayout();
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
      uiLabel1.AutoSize = false;
      uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 170, 30);
      uiLabel1.Name = "uiLabel1";
      uiLabel1.TabIndex = 2;
      uiLabel1.Text = "Пошук за № кварталу :";
      uiLabel1.TextAlignment = Resco.Drawing.Alignment.TopLeft;
      // 
      // btnBack
      // 
      this.btnBack.BackColor = System.Drawing.Color.Black;
      this.btnBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
      this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
      this.btnBack.Name = "btnBack";
      this.btnBack.TabIndex = 2;
      this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
      // 
      // btnDown
      // 
      this.btnDown.BackColor = System.Drawing.Color.Black;
      this.btnDown.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
      this.btnDown.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 214, 265, 0, 0, 60, 40);
      this.btnDown.Name = "btnDown";
      this.btnDown.TabIndex = 3;
      this.btnDown.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
      // 
      // btnUp
      // 
      this.btnUp.BackColor = System.Drawing.Color.Black;
      this.btnUp.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
      this.btnUp.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 65, 0, 60, 40);
      this.btnUp.Name = "btnUp";
      this.btnUp.TabIndex = 4;
      this.btnUp.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
      // 
      // uiListView1
      // 
      this.uiListView1.CellPadding = new Resco.UIElements.Thickness(2, 5, 2, 2);
      this.uiListView1.DataTemplate = this.Data_Template;
      this.uiListView1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 205);
      this.uiListView1.Name = "uiListView1";
      this.uiListView1.SelectedDataTemplate = this.Selected_Template;
      this.uiListView1.SelectedIndexChanged += new Resco.UIElements.SelectedIndexChangedEventHandler(this.uiListView1_SelectedIndexChanged);
      // 
      // Data_Template
      // 
      this.Data_Template.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 60);
      this.Data_Template.Name = "Data_Template";
      // 
      // Selected_Template
      // 
      this.Selected_Template.BackColor = System.Drawing.Color.DarkGray;
      this.Selected_Template.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 60);
      this.Selected_Template.Name = "Selected_Template";
      // 
      // uiTextSearch
      // 
      this.uiTextSearch.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
      this.uiTextSearch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 70, 30);
      this.uiTextSearch.Name = "uiTextSearch";
      this.uiTextSearch.TabIndex = 1;
      this.uiTextSearch.TextChanged += new System.EventHandler(this.uiTextSearch_TextChanged);
      // 
      // wfWorkContractField_Choice
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.Name = "wfWorkContractField_Choice";
      this.uiMainPanelControl.ResumeElementLayout(false);
      this.Data_Template.ResumeLayout();
      this.Selected_Template.ResumeLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private Resco.UIElements.UIListView uiListView1;
    private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
    private wfWorkContractField_Template Selected_Template;
    private wfWorkContractField_Template Data_Template;
    private Resco.UIElements.UITextBox uiTextSearch;
    private DalvaTix.AppForestry.wfResco.wfUIButton btnDown;
    private DalvaTix.AppForestry.wfResco.wfUIButton btnUp;

  }
}
