using Resco.UIElements;
using Resco.Drawing;
using System.Drawing;
using Resco.Controls.NumericUpDown;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu
{
  partial class AddtionalOptionsForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnExit = new DalvaTix.AppForestry.wfResco.wfUIButton();
      this.uiOptionView = new Resco.UIElements.UIOptionView();
      this.sectionTtn = new Resco.UIElements.OptionSection();
      this.sectionInvent = new Resco.UIElements.OptionSection();
      this.spinButton1 = new Resco.Controls.NumericUpDown.SpinButton();
      this.optionTtnAutoDlc = new Resco.UIElements.OptionCheckBox();
      this.optionTtnRailDlc = new Resco.UIElements.OptionCheckBox();
      this.optionInventChangeProduction = new Resco.UIElements.OptionCheckBox();

      ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).SuspendElementLayout();
      this.SuspendLayout();

      this.uiMainPanelControl.Children.Add((Resco.UIElements.UIElement)this.btnExit);
      this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
      this.uiCaption.Text = "Живлення пристроїв";
      this.uiPanel.Children.Add((Resco.UIElements.UIElement)this.uiOptionView);
      this.btnExit.BackColor = System.Drawing.Color.Black;
      this.btnExit.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
      this.btnExit.ForeColor = System.Drawing.Color.White;
      this.btnExit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 80, 40);
      this.btnExit.Name = "btnExit";
      this.btnExit.TabIndex = 2;
      this.btnExit.Text = "Вихід";
      this.btnExit.Click += new Resco.UIElements.UIMouseEventHandler(this.btnExit_Click);
      this.uiOptionView.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.uiOptionView.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      this.uiOptionView.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
      this.uiOptionView.Name = "uiOptionView";
      this.uiOptionView.RowColor = System.Drawing.Color.Transparent;
      this.uiOptionView.RowHeight = 35;
      this.uiOptionView.Sections.Add(this.sectionTtn);
      this.uiOptionView.Sections.Add(this.sectionInvent);
      this.uiOptionView.ItemChanged += new Resco.UIElements.UIOptionActionEventArgsHandler(this.uiOptionView_ItemChanged);
      this.sectionTtn.Items.Add((Resco.UIElements.OptionLabel)this.optionTtnAutoDlc);
      this.sectionTtn.Items.Add((Resco.UIElements.OptionLabel)this.optionTtnRailDlc);
      this.sectionTtn.Name = "sectionTtn";
      this.sectionTtn.Spacing = 2;
      this.sectionTtn.Text = "ТТН  :";
      this.sectionTtn.TextAlignment = Resco.Drawing.Alignment.Left;

      this.sectionInvent.Items.Add((Resco.UIElements.OptionLabel)this.optionInventChangeProduction);
      this.sectionInvent.Name = "sectionInvent";
      this.sectionInvent.Text = "Інвентарізація:";
      this.sectionInvent.TextAlignment = Resco.Drawing.Alignment.Left;

      this.spinButton1.Location = new System.Drawing.Point(0, 0);
      this.spinButton1.Name = "spinButton1";
      this.spinButton1.Size = new System.Drawing.Size(30, 30);
      this.spinButton1.TabIndex = 0;
      this.spinButton1.Text = "spinButton1";
      this.optionTtnAutoDlc.Name = "optionTtnAutoDlc";
      this.optionTtnAutoDlc.Text = "Додаток ТТН-Авто";
      this.optionTtnRailDlc.Name = "optionTtnRailDlc";
      this.optionTtnRailDlc.Text = "Додаток ТТН-ЗД";
      this.optionInventChangeProduction.Name = "optionInventChangeProduction";
      this.optionInventChangeProduction.Text = "Групова зміна продукції";

      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.Name = "AddtionalOptionsForm";

      ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).ResumeElementLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private wfResco.wfUIButton btnExit;
    private UIOptionView uiOptionView;
    private OptionSection sectionTtn;
    private OptionSection sectionInvent;
    private SpinButton spinButton1;
    private OptionCheckBox optionTtnAutoDlc;
    private OptionCheckBox optionTtnRailDlc;
    private OptionCheckBox optionInventChangeProduction;
  }
}
