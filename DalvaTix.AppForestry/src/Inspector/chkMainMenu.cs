/*
 * Shows the inspector's main menu as four tiles in a wrap panel plus an exit button, all handled
 * by ui_Click. The check tile resumes the first open, unmarked check. If there is none, it creates
 * one from a scanned label whose data is fetched over the network, stamps it with date, document
 * number, line numbers and subdivision, and saves it. The check is then opened in a table form.
 * The register tile lists every stored check, and the exchange and service tiles open their own
 * dialogs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ORM;
using Resco.Controls.MessageBox;
using Resco.UIElements;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Inspector
{
  /// <summary>
  /// Main menu for the inspector. Every button is routed through ui_Click, which switches on the
  /// button's Name.
  /// </summary>
  public class chkMainMenu : wfBaseForm
  {
    private wfUIButton uiClose;
    private wfUIButton uiOperations;
    private wfUIButton uiJournal;
    private wfUIButton uiExchange;
    private wfUIButton uiService;
    private UIWrapPanel uiMainPanel;

    private System.ComponentModel.IContainer components = null;

    public chkMainMenu()
    {
      // The enabled state is set once here, from the user signed in when the menu is built.
      InitializeComponent();
      // Checks and registers need a signed-in user, so both stay disabled while the user id is 0
      // or less.
      ui_Operations.Enabled = ui_Journal.Enabled = wfSystem.myUser.id > 0;
    }

    private wfUIButton ui_Operations { get { return uiOperations; } }
    private wfUIButton ui_Journal { get { return uiJournal; } }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.uiClose = new wfUIButton();
      this.uiOperations = new wfUIButton();
      this.uiJournal = new wfUIButton();
      this.uiExchange = new wfUIButton();
      this.uiService = new wfUIButton();
      this.uiMainPanel = new UIWrapPanel();
      this.uiMainPanelControl.SuspendElementLayout();
      this.SuspendLayout();
      // 
      // uiMainPanelControl
      // 
      this.uiMainPanelControl.Children.Add( this.uiClose );
      this.uiMainPanelControl.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular );
      this.uiMainPanelControl.Size = new System.Drawing.Size( 240, 294 );
      // 
      // uiCaption
      // 
      this.uiCaption.Text = "Головне МЕНЮ";
      // 
      // uiPanel
      // 
      this.uiPanel.Children.Add( this.uiMainPanel );
      // 
      // uiClose
      // 
      this.uiClose.BackColor = System.Drawing.Color.Black;
      this.uiClose.BackgroundImageProperties = new ImageBrushProperties( new System.Drawing.Size( 0, 0 ), new System.Drawing.Point( 0, 0 ) );
      this.uiClose.BorderColor = System.Drawing.Color.Black;
      this.uiClose.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
      this.uiClose.Font = new System.Drawing.Font( "Tahoma", 16F, System.Drawing.FontStyle.Bold );
      this.uiClose.ForeColor = System.Drawing.Color.White;
      this.uiClose.Layout = new ElementLayout( HAlignment.Left, VAlignment.Bottom, 2, 2, 2, 2, 100, 40 );
      this.uiClose.Name = "uiClose";
      this.uiClose.TabIndex = 2;
      this.uiClose.TabStop = false;
      this.uiClose.Text = "Вихід";
      this.uiClose.Click += new UIMouseEventHandler( this.ui_Click );
      // 
      // uiOperations
      // 
      this.uiOperations.BackColor = System.Drawing.Color.Black;
      this.uiOperations.BackgroundImageProperties = new ImageBrushProperties( new System.Drawing.Size( 0, 0 ), new System.Drawing.Point( 0, 0 ) );
      this.uiOperations.BorderColor = System.Drawing.Color.Black;
      this.uiOperations.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
      this.uiOperations.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Bold );
      this.uiOperations.ForeColor = System.Drawing.Color.White;
      this.uiOperations.Layout = new ElementLayout( HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 100, 100 );
      this.uiOperations.Name = "uiOperations";
      this.uiOperations.RoundedCornerRadius = 10;
      this.uiOperations.TabIndex = 2;
      this.uiOperations.Text = "ПЕРЕВIРКА\r\nпоходження\r\nдеревини";
      this.uiOperations.Click += new UIMouseEventHandler( this.ui_Click );
      // 
      // uiJournal
      // 
      this.uiJournal.BackColor = System.Drawing.Color.Black;
      this.uiJournal.BackgroundImageProperties = new ImageBrushProperties( new System.Drawing.Size( 0, 0 ), new System.Drawing.Point( 0, 0 ) );
      this.uiJournal.BorderColor = System.Drawing.Color.Black;
      this.uiJournal.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
      this.uiJournal.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
      this.uiJournal.ForeColor = System.Drawing.Color.White;
      this.uiJournal.Layout = new ElementLayout( HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 100, 100 );
      this.uiJournal.Name = "uiJournal";
      this.uiJournal.RoundedCornerRadius = 10;
      this.uiJournal.TabIndex = 2;
      this.uiJournal.Text = "РЕЄСТРИ";
      this.uiJournal.Click += new UIMouseEventHandler( this.ui_Click );
      // 
      // uiExchange
      // 
      this.uiExchange.BackColor = System.Drawing.Color.Black;
      this.uiExchange.BackgroundImageProperties = new ImageBrushProperties( new System.Drawing.Size( 0, 0 ), new System.Drawing.Point( 0, 0 ) );
      this.uiExchange.BorderColor = System.Drawing.Color.Black;
      this.uiExchange.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
      this.uiExchange.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
      this.uiExchange.ForeColor = System.Drawing.Color.White;
      this.uiExchange.Layout = new ElementLayout( HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 100, 100 );
      this.uiExchange.Name = "uiExchange";
      this.uiExchange.RoundedCornerRadius = 10;
      this.uiExchange.TabIndex = 2;
      this.uiExchange.Text = "ОБМІН ДАНИМИ";
      this.uiExchange.Click += new UIMouseEventHandler( this.ui_Click );
      // 
      // uiService
      // 
      this.uiService.BackColor = System.Drawing.Color.Black;
      this.uiService.BackgroundImageProperties = new ImageBrushProperties( new System.Drawing.Size( 0, 0 ), new System.Drawing.Point( 0, 0 ) );
      this.uiService.BorderColor = System.Drawing.Color.Black;
      this.uiService.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
      this.uiService.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
      this.uiService.ForeColor = System.Drawing.Color.White;
      this.uiService.Layout = new ElementLayout( HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 100, 100 );
      this.uiService.Name = "uiService";
      this.uiService.RoundedCornerRadius = 10;
      this.uiService.TabIndex = 2;
      this.uiService.Text = "СЕРВІС";
      this.uiService.Click += new UIMouseEventHandler( this.ui_Click );
      // 
      // uiMainPanel
      // 
      this.uiMainPanel.BorderColor = System.Drawing.Color.Transparent;
      this.uiMainPanel.Children.Add( this.uiOperations );
      this.uiMainPanel.Children.Add( this.uiJournal );
      this.uiMainPanel.Children.Add( this.uiExchange );
      this.uiMainPanel.Children.Add( this.uiService );
      this.uiMainPanel.ChildrenHorizontalAlignment = HAlignment.Center;
      this.uiMainPanel.ChildrenSpacing = new System.Drawing.Size( 10, 10 );
      this.uiMainPanel.ChildrenVerticalAlignment = VAlignment.Center;
      this.uiMainPanel.Layout = new ElementLayout( HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 240, 228 );
      this.uiMainPanel.Name = "uiMainPanel";
      this.uiMainPanel.Padding = new Thickness( 10 );
      // 
      // chkMainMenu
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size( 240, 294 );
      this.Name = "chkMainMenu";
      this.uiMainPanelControl.ResumeElementLayout( false );
      this.ResumeLayout( false );
    }

    void ui_Click( object sender, UIMouseEventArgs e )
    {
      // The cast holds because ui_Click is attached only to the wfUIButton fields in
      // InitializeComponent.
      wfUIButton ui = (wfUIButton)sender;
      // Lets the pressed button repaint before a dialog or a slow fetch starts.
      Application.DoEvents();
      // Cases match the Name strings set in InitializeComponent, so renaming a button there
      // without changing its case leaves the click with no action.
      switch ( ui.Name )
      {
        case "uiClose":
          Close();
          break;

        case "uiOperations":
          // An open, unmarked check is resumed first. A new label is scanned only when no such
          // check exists.
          chkResults Result = wfSqlManager.DataStore.Select<chkResults>
            (
              new FilterCondition[]
              {
                new FilterCondition( "closed", false ),
                new FilterCondition( "marked", false )
              }
            )
            .FirstOrDefault();

          if ( Result == null )
          {
            // The using block disposes the scanner form once the scan, any fetch and the save are
            // done, including on the early return.
            using ( chkScanerForm frmScaner = new chkScanerForm() )
            // A cancelled scan or an empty code leaves Result null, so nothing opens.
            if ( frmScaner.ShowDialog() == DialogResult.OK && frmScaner.Result.Length > 0 )
            {
              Application.DoEvents();
              // The radio is powered only for the fetch, and the finally block switches it off on
              // success and on failure.
              wfDeviceManager.SetInternetPower( true );
              try
              {
                // Result is replaced by the check built from the label data.
                Result = wfExchange.appGetLabelData( frmScaner.Result );
              }
              catch ( Exception err )
              {
                MessageBoxEx.Show( err.Message );
                // On a failed fetch nothing is saved and the table form is not shown.
                return;
              }
              finally
              {
                wfDeviceManager.SetInternetPower( false );
              }

              // The date, number, line numbers and subdivision are set before the first Save, so
              // the stored record already carries them.
              Result.docdate = DateTime.Now;
              Result.GenerateDocnum();
              // Line numbers start at 1 in label order, so three labels get 1, 2 and 3.
              for ( int i = 0; i < Result.labels.Length; i++ ) Result.labels[i].line_no = i + 1;
              Result.subdivision_id = wfSystem.mySubDivision.id;
              Result.Save();
            }
          }

          if ( Result != null )
          {
            using ( chkTableForm frmChekReady = new chkTableForm( Result, false ) )
            // The check is saved with true only on OK. On cancel it stays open, and the next click
            // resumes it.
            if ( frmChekReady.ShowDialog() == DialogResult.OK )
              Result.Save( true );
          }

          break;

        case "uiExchange":
          // Opens modally; the menu waits until it closes.
          new ExchangeData().ShowDialog();
          break;

        case "uiService":
          wfService Service = new wfService();
          Service.ShowDialog();
          break;

        case "uiJournal":
          // No filter is passed, so closed and marked checks are listed too.
          wfDocList Result2 = new wfDocList
            (
              wfSqlManager.DataStore.Select<chkResults>(),
              "Реєстр перевiрок"
            );
          Result2.ShowDialog();
          break;
      }
    }
  }
}
