using System;
using System.Drawing;
using System.Windows.Forms;

using Resco.UIElements;
using Resco.Drawing;

using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
  partial class LoginForm
  {
    private System.ComponentModel.IContainer components = null;

    private wfUIButton        uiButton_Exit;
    private wfUIButton        uiButton_Login;
    private UILabel           c_programVersion;
    private UILabel           uiLabel_programName;
    private UILabel           lb_region;
    private UILabel           c_RegionalOffice;
    private UILabel           c_Division;
    private UIGridPanel       uiGridPanel;
    private UILabel           lb_forestry;
    private UITextBox         e_SubDivision;
    private UILabel           lb_user;
    private UITextBox         e_User;
    private UILabel           lb_password;
    private wfUITextBox       e_password;
    private UIStackPanel      uiStackPanel;
    private UILabel           c_pdaNumber;
    private UITextBoxButton   uiClearForestry;
    private UITextBoxButton   uiClearPwd;
    private UITextBoxButton   uiClearUser;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.uiButton_Exit = new wfUIButton();
      this.uiButton_Login = new wfUIButton();
      this.uiStackPanel = new UIStackPanel();
      this.c_pdaNumber = new UILabel();
      this.c_programVersion = new UILabel();
      this.uiLabel_programName = new UILabel();
      this.lb_region = new UILabel();
      this.c_RegionalOffice = new UILabel();
      this.c_Division = new UILabel();
      this.uiGridPanel = new UIGridPanel();
      this.lb_forestry = new UILabel();
      this.e_SubDivision = new UITextBox();
      this.uiClearForestry = new UITextBoxButton();
      this.lb_user = new UILabel();
      this.e_User = new UITextBox();
      this.uiClearUser = new UITextBoxButton();
      this.lb_password = new UILabel();
      this.e_password = new wfUITextBox();
      this.uiClearPwd = new UITextBoxButton();
      this.uiMainPanelControl.SuspendElementLayout();
      this.SuspendLayout();
      //
      // uiMainPanelControl
      //
      this.uiMainPanelControl.Children.Add(this.uiButton_Exit);
      this.uiMainPanelControl.Children.Add(this.uiButton_Login);
      this.uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
      this.uiMainPanelControl.Size = new Size(240, 294);
      //
      // uiCaption
      //
      this.uiCaption.Text = "РЕЄСТРАЦІЯ";
      //
      // uiPanel
      //
      this.uiPanel.Children.Add(this.uiStackPanel);
      this.uiPanel.Children.Add(this.uiGridPanel);
      //
      // uiButton_Exit
      //
      this.uiButton_Exit.BackColor = Color.Black;
      this.uiButton_Exit.BackgroundImageProperties = new ImageBrushProperties(new Size(0, 0), new Point(0, 0));
      this.uiButton_Exit.BorderColor = Color.Black;
      this.uiButton_Exit.FocusedBackground.BorderColor = Color.DarkGray;
      this.uiButton_Exit.Font = new Font("Tahoma", 16F, FontStyle.Bold);
      this.uiButton_Exit.ForeColor = Color.White;
      this.uiButton_Exit.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
      this.uiButton_Exit.Name = "uiButton_Exit";
      this.uiButton_Exit.TabIndex = 2;
      this.uiButton_Exit.TabStop = false;
      this.uiButton_Exit.Text = "Вихід";
      this.uiButton_Exit.wfDisableOnClick = false;
      this.uiButton_Exit.Click += new UIMouseEventHandler(this.uiButton_Exit_Click);
      //
      // uiButton_Login
      //
      this.uiButton_Login.BackColor = Color.Black;
      this.uiButton_Login.BackgroundImageProperties = new ImageBrushProperties(new Size(0, 0), new Point(0, 0));
      this.uiButton_Login.BorderColor = Color.Black;
      this.uiButton_Login.FocusedBackground.BorderColor = Color.DarkGray;
      this.uiButton_Login.Font = new Font("Tahoma", 16F, FontStyle.Bold);
      this.uiButton_Login.ForeColor = Color.White;
      this.uiButton_Login.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
      this.uiButton_Login.Name = "uiButton_Login";
      this.uiButton_Login.TabIndex = 4;
      this.uiButton_Login.Tag = "4";
      this.uiButton_Login.Text = "Вхід";
      this.uiButton_Login.wfDisableOnClick = false;
      this.uiButton_Login.Click += new UIMouseEventHandler(this.uiButton_Login_Click);
      //
      // uiStackPanel
      //
      this.uiStackPanel.Children.Add(this.c_pdaNumber);
      this.uiStackPanel.Children.Add(this.c_programVersion);
      this.uiStackPanel.Children.Add(this.uiLabel_programName);
      this.uiStackPanel.Children.Add(this.lb_region);
      this.uiStackPanel.Children.Add(this.c_RegionalOffice);
      this.uiStackPanel.Children.Add(this.c_Division);
      this.uiStackPanel.ChildrenSpacing = new Size(0, 2);
      this.uiStackPanel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 240, 105);
      this.uiStackPanel.Name = "uiStackPanel";
      this.uiStackPanel.TabIndex = 13;
      //
      // c_pdaNumber
      //
      this.c_pdaNumber.Font = new Font("Tahoma", 11F, FontStyle.Bold);
      this.c_pdaNumber.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 59, 18);
      this.c_pdaNumber.Name = "c_pdaNumber";
      this.c_pdaNumber.TabIndex = 3;
      this.c_pdaNumber.TextAlignment = Alignment.TopLeft;
      this.c_pdaNumber.TextFormat = "КПК № {0}";
      //
      // c_programVersion
      //
      this.c_programVersion.Font = new Font("Tahoma", 10F, FontStyle.Regular);
      this.c_programVersion.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 110, 17);
      this.c_programVersion.Name = "c_programVersion";
      this.c_programVersion.TabIndex = 4;
      this.c_programVersion.TextAlignment = Alignment.TopLeft;
      //
      // uiLabel_programName
      //
      this.uiLabel_programName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
      this.uiLabel_programName.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 186, 17);
      this.uiLabel_programName.Name = "uiLabel_programName";
      this.uiLabel_programName.TabIndex = 5;
      this.uiLabel_programName.Text = "VallevelPro Mobile Ukraine";
      this.uiLabel_programName.TextAlignment = Alignment.TopLeft;
      //
      // lb_region
      //
      this.lb_region.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 0, 0);
      this.lb_region.Name = "lb_region";
      this.lb_region.TabIndex = 6;
      //
      // c_RegionalOffice
      //
      this.c_RegionalOffice.AutoEllipsis = true;
      this.c_RegionalOffice.AutoSize = false;
      this.c_RegionalOffice.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      this.c_RegionalOffice.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Center, 5, 0, 5, 0, 230, 15);
      this.c_RegionalOffice.Name = "c_RegionalOffice";
      this.c_RegionalOffice.TabIndex = 6;
      this.c_RegionalOffice.TextFormat = "Область : {0}";
      //
      // c_Division
      //
      this.c_Division.AutoEllipsis = true;
      this.c_Division.AutoSize = false;
      this.c_Division.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      this.c_Division.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Center, 5, 0, 5, 0, 230, 15);
      this.c_Division.Name = "c_Division";
      this.c_Division.TabIndex = 7;
      this.c_Division.TextFormat = "Підприємство : {0}";
      //
      // uiGridPanel
      //
      this.uiGridPanel.Children.Add(this.lb_forestry, 0, 0);
      this.uiGridPanel.Children.Add(this.e_SubDivision, 1, 0);
      this.uiGridPanel.Children.Add(this.lb_user, 0, 1);
      this.uiGridPanel.Children.Add(this.e_User, 1, 1);
      this.uiGridPanel.Children.Add(this.lb_password, 0, 2);
      this.uiGridPanel.Children.Add(this.e_password, 1, 2);
      this.uiGridPanel.Columns.Add(new GridLinePosition(75D, GridLineValueType.Relative, true));
      this.uiGridPanel.Columns.Add(new GridLinePosition(100D, GridLineValueType.Relative, true));
      this.uiGridPanel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Bottom, 0, 0, 0, 0, 240, 126);
      this.uiGridPanel.Name = "uiGridPanel";
      this.uiGridPanel.Rows.Add(new GridLinePosition(42D, GridLineValueType.Absolute, true));
      this.uiGridPanel.Rows.Add(new GridLinePosition(42D, GridLineValueType.Absolute, true));
      this.uiGridPanel.Rows.Add(new GridLinePosition(42D, GridLineValueType.Absolute, true));
      this.uiGridPanel.TabIndex = 12;
      //
      // lb_forestry
      //
      this.lb_forestry.Font = new Font("Tahoma", 11F, FontStyle.Bold);
      this.lb_forestry.Layout = new ElementLayout(HAlignment.Right, VAlignment.Center, 5, 0, 5, 0, 78, 18);
      this.lb_forestry.Name = "lb_forestry";
      this.lb_forestry.TabIndex = 8;
      this.lb_forestry.Text = "Лісництво";
      //
      // e_SubDivision
      //
      this.e_SubDivision.BorderColor = Color.Black;
      this.e_SubDivision.Buttons.Add(this.uiClearForestry);
      this.e_SubDivision.CaretColor = Color.Black;
      this.e_SubDivision.DataBindings.Add(new ElementBinding("Text", "name", DataSourceUpdateMode.OnPropertyChanged, false));
      this.e_SubDivision.DefaultTextColor = Color.Black;
      this.e_SubDivision.FocusedBackground.BorderColor = Color.Black;
      this.e_SubDivision.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      this.e_SubDivision.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 127, 32);
      this.e_SubDivision.Name = "e_SubDivision";
      this.e_SubDivision.ReadOnly = true;
      this.e_SubDivision.RoundedCornerRadius = 4;
      this.e_SubDivision.SelectedBackColor = Color.Black;
      this.e_SubDivision.TabIndex = 1;
      this.e_SubDivision.Click += new UIMouseEventHandler(this.e_Click);
      //
      // uiClearForestry
      //
      this.uiClearForestry.Action = TextBoxAction.Clear;
      this.uiClearForestry.BackColor = Color.Transparent;
      this.uiClearForestry.BorderThickness = 0;
      this.uiClearForestry.HorizontalAlignment = HAlignment.Right;
      this.uiClearForestry.Name = "uiClearForestry";
      this.uiClearForestry.PressedBackground.BackColor = Color.Transparent;
      this.uiClearForestry.Size = new Size(18, 18);
      this.uiClearForestry.StateIcon = StateIcon.Clear;
      this.uiClearForestry.VisibleMode = UITextBoxButtonVisibleMode.NotEmpty;
      this.uiClearForestry.Click += new UIMouseEventHandler(this.uiClearForestry_Click);
      //
      // lb_user
      //
      this.lb_user.Font = new Font("Tahoma", 11F, FontStyle.Bold);
      this.lb_user.Layout = new ElementLayout(HAlignment.Right, VAlignment.Center, 5, 0, 5, 0, 89, 18);
      this.lb_user.Name = "lb_user";
      this.lb_user.TabIndex = 10;
      this.lb_user.Text = "Користувач";
      //
      // e_User
      //
      this.e_User.Buttons.Add(this.uiClearUser);
      this.e_User.ButtonSpace = 1;
      this.e_User.ButtonTextSpace = 1;
      this.e_User.DataBindings.Add(new ElementBinding("Text", "name", DataSourceUpdateMode.OnPropertyChanged, false));
      this.e_User.DefaultTextColor = Color.Black;
      this.e_User.FocusedBackground.BorderColor = Color.Black;
      this.e_User.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      this.e_User.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 127, 32);
      this.e_User.Name = "e_User";
      this.e_User.ReadOnly = true;
      this.e_User.RoundedCornerRadius = 4;
      this.e_User.SelectedBackColor = Color.Black;
      this.e_User.TabIndex = 2;
      this.e_User.Tag = "[id]";
      this.e_User.TextChanged += new EventHandler(this.e_TextChanged);
      this.e_User.Click += new UIMouseEventHandler(this.e_Click);
      //
      // uiClearUser
      //
      this.uiClearUser.Action = TextBoxAction.Clear;
      this.uiClearUser.BackColor = Color.Transparent;
      this.uiClearUser.BorderThickness = 0;
      this.uiClearUser.HorizontalAlignment = HAlignment.Right;
      this.uiClearUser.Name = "uiClearUser";
      this.uiClearUser.PressedBackground.BackColor = Color.Transparent;
      this.uiClearUser.Size = new Size(18, 18);
      this.uiClearUser.StateIcon = StateIcon.Clear;
      this.uiClearUser.VisibleMode = UITextBoxButtonVisibleMode.NotEmpty;
      this.uiClearUser.Click += new UIMouseEventHandler(this.uiClearUser_Click);
      //
      // lb_password
      //
      this.lb_password.Font = new Font("Tahoma", 11F, FontStyle.Bold);
      this.lb_password.Layout = new ElementLayout(HAlignment.Right, VAlignment.Center, 5, 0, 5, 0, 57, 18);
      this.lb_password.Name = "lb_password";
      this.lb_password.TabIndex = 9;
      this.lb_password.Text = "Пароль";
      //
      // e_password
      //
      this.e_password.AcceptButton = this.uiButton_Login;
      this.e_password.Buttons.Add(this.uiClearPwd);
      this.e_password.DefaultTextColor = Color.Black;
      this.e_password.FocusedBackground.BorderColor = Color.Black;
      this.e_password.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      this.e_password.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 5, 5, 5, 5, 127, 32);
      this.e_password.Name = "e_password";
      this.e_password.PasswordChar = '*';
      this.e_password.RoundedCornerRadius = 4;
      this.e_password.SelectedBackColor = Color.Black;
      this.e_password.TabIndex = 3;
      //
      // uiClearPwd
      //
      this.uiClearPwd.Action = TextBoxAction.Clear;
      this.uiClearPwd.BackColor = Color.Transparent;
      this.uiClearPwd.BorderThickness = 0;
      this.uiClearPwd.HorizontalAlignment = HAlignment.Right;
      this.uiClearPwd.Name = "uiClearPwd";
      this.uiClearPwd.PressedBackground.BackColor = Color.Transparent;
      this.uiClearPwd.Size = new Size(18, 18);
      this.uiClearPwd.StateIcon = StateIcon.Clear;
      this.uiClearPwd.VisibleMode = UITextBoxButtonVisibleMode.NotEmpty;
      //
      // LoginForm
      //
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new Size(240, 294);
      this.Name = "LoginForm";
      this.uiMainPanelControl.ResumeElementLayout(false);
      this.ResumeLayout(false);
    }
  }
}
