/*
 * Shows the unmarked tree species groups as a list and hands the user's pick back in Result with
 * DialogResult.OK, or cancels through the back button. Picking a group lowers its stored pos, so
 * it moves up next time. While cbChoiseBreed is checked, a second dialog offers that group's
 * species, and Result becomes the species instead. If that dialog is cancelled, this form stays
 * open for another pick. Callers should read Result only after an OK result.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Helpers;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
  /// <summary>
  /// Picks a tree species group and, if cbChoiseBreed is checked, a species within it.
  /// </summary>
  public class wfBreed_Choice : wfBaseForm
  {
    /// <summary>
    /// Null until a row is picked. It holds the group when cbChoiseBreed is unchecked, and the
    /// chosen species otherwise.
    /// </summary>
    public wfBreed Result;

    private wfUIButton btnBack;
    private UICheckBox cbChoiseBreed;
    private UIListView uiListView;
    private wfBreed_AlternateTemplate wfBreed_AlternateTemplate;
    private wfBreed_DataTemplate wfBreed_DataTemplate;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Changes only visibility, not the checked state, so a hidden box that starts checked still
    /// leads to species choice.
    /// </summary>
    public void SetGroupChoice( bool enabled )
    {
      // Marshals the change onto the UI thread when called from another thread.
      this.InvokeIfRequired ( ui => cbChoiseBreed.Visible = enabled );
    }

    public wfBreed_Choice()
    {
      // InitializeComponent must run first, since FillDataSource reads the list height (228 in the
      // layout) and sets the templates' heights.
      InitializeComponent();
      FillDataSource();
    }

    private void FillDataSource()
    {
      // Groups are the rows with parent_id -1. Marked groups are hidden and the rest are ordered
      // by pos.
      wfBreed[] breedGroups = wfSqlManager.DataStore.Select<wfBreed>("parent_id", -1)
        .Where( breed => !breed.marked )
        .OrderBy( breed => breed.pos )
        .ToArray();

      // Rows share the list height but are never under 40. For example, 228/4 gives 57, while
      // 228/10 gives 22 and is raised to 40. An empty list uses 40.
      int uiHeight = breedGroups.Length > 0 ? Math.Max( uiListView.Height / breedGroups.Count(), 40 ) : 40;

      wfBreed_DataTemplate.UIInvokeIfRequired ( ui => ui.Height = uiHeight );
      wfBreed_AlternateTemplate.UIInvokeIfRequired ( ui => ui.Height = uiHeight );

      // Rows taller than 40 mean every group fits on screen, so scrolling is turned off.
      if ( uiHeight > 40 )
        uiListView.UIInvokeIfRequired ( ui => ui.AllowedScrollDirection = ScrollDirection.None );

      uiListView.UIInvokeIfRequired ( ui => ui.DataSource = breedGroups );
    }

    private void btnBack_Click(object sender, UIMouseEventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void uiListView1_Click(object sender, UIMouseEventArgs e)
    {
      // SelectedItem is null when the click hits no row, and then nothing happens.
      if ( ((UIListView)sender).SelectedItem != null )
      {
        object item = ((UIListView)sender).SelectedItem;
        Result = (wfBreed)item;
        // Each pick lowers pos and only that column is stored, so often-chosen groups sort earlier
        // next time.
        Result.pos--;
        wfSqlManager.DataStore.Update( Result, "pos" );

        if ( cbChoiseBreed.Checked )
        {
          // Only species with FlagEN under the chosen group are offered.
          wfBreed[] breeds = wfSqlManager.DataStore
            .Select<wfBreed>("parent_id", Result.id)
            .Where(breed => breed.FlagEN)
            .ToArray();

          wfCatalogChoice choiceForm = new wfCatalogChoice( breeds, "ВИБІР ПОРОДИ" );
          // On cancel the group's pos change is already stored, Result still holds the group, and
          // this form is brought back to the front for another pick.
          if ( choiceForm.ShowDialog() == DialogResult.OK )
          {
            Result = (wfBreed)choiceForm.Result;
            this.DialogResult = DialogResult.OK;
            this.Close();
          }
          else
            this.Activate();
          // The species dialog is disposed whichever button closed it.
          choiceForm.Dispose();
        }
        else
        {
          this.DialogResult = DialogResult.OK;
          this.Close();
        }
      }
    }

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
      this.btnBack = new wfUIButton();
      this.cbChoiseBreed = new UICheckBox();
      this.uiListView = new UIListView();
      this.wfBreed_DataTemplate = new wfBreed_DataTemplate();
      this.wfBreed_AlternateTemplate = new wfBreed_AlternateTemplate();
      this.uiMainPanelControl.SuspendElementLayout();
      this.wfBreed_DataTemplate.SuspendLayout();
      this.wfBreed_AlternateTemplate.SuspendLayout();
      this.SuspendLayout();
      // 
      // uiMainPanelControl
      // 
      this.uiMainPanelControl.AllowedScrollDirection = ScrollDirection.Vertical;
      this.uiMainPanelControl.Children.Add( this.btnBack );
      this.uiMainPanelControl.Children.Add( this.cbChoiseBreed );
      this.uiMainPanelControl.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular );
      this.uiMainPanelControl.Size = new System.Drawing.Size( 240, 294 );
      // 
      // uiCaption
      // 
      this.uiCaption.Text = "ВИБІР ГРУП ПОРІД";
      // 
      // uiPanel
      // 
      this.uiPanel.Children.Add( this.uiListView );
      // 
      // btnBack
      // 
      this.btnBack.BackColor = System.Drawing.Color.Black;
      this.btnBack.Image = wfImageManager.GetImage( "Iconic.White.arrow_left_32x32" );
      this.btnBack.Layout = new ElementLayout( HAlignment.Left, VAlignment.Bottom, 0, 225, 0, 1, 60, 44 );
      this.btnBack.Name = "btnBack";
      this.btnBack.TabIndex = 2;
      this.btnBack.Click += new UIMouseEventHandler( this.btnBack_Click );
      // 
      // cbChoiseBreed
      // 
      this.cbChoiseBreed.CheckAlign = Resco.Drawing.Alignment.MiddleRight;
      this.cbChoiseBreed.CheckState = CheckState.Checked;
      this.cbChoiseBreed.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
      this.cbChoiseBreed.Layout = new ElementLayout( HAlignment.Right, VAlignment.Bottom, 0, 0, 5, 8, 141, 29 );
      this.cbChoiseBreed.Name = "cbChoiseBreed";
      this.cbChoiseBreed.TabIndex = 3;
      this.cbChoiseBreed.Text = "Вибiр породи";
      // 
      // uiListView
      // 
      this.uiListView.AllowedScrollDirection = ScrollDirection.Vertical;
      this.uiListView.DataTemplate = this.wfBreed_DataTemplate;
      this.uiListView.IsFocusable = false;
      this.uiListView.Layout = new ElementLayout( HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 240, 228 );
      this.uiListView.Name = "uiListView";
      this.uiListView.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
      this.uiListView.SelectedDataTemplate = this.wfBreed_AlternateTemplate;
      this.uiListView.Click += new UIMouseEventHandler( this.uiListView1_Click );
      // 
      // wfBreed_DataTemplate
      // 
      this.wfBreed_DataTemplate.Layout = new ElementLayout( HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 192, 50 );
      this.wfBreed_DataTemplate.Name = "wfBreed_DataTemplate";
      this.wfBreed_DataTemplate.Padding = new Thickness( 3 );
      // 
      // wfBreed_AlternateTemplate
      // 
      this.wfBreed_AlternateTemplate.Layout = new ElementLayout( HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 192, 50 );
      this.wfBreed_AlternateTemplate.Name = "wfBreed_AlternateTemplate";
      this.wfBreed_AlternateTemplate.Padding = new Thickness( 3 );
      // 
      // wfBreed_Choice
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size( 240, 294 );
      this.Name = "wfBreed_Choice";
      this.uiMainPanelControl.ResumeElementLayout( false );
      this.wfBreed_DataTemplate.ResumeLayout();
      this.wfBreed_AlternateTemplate.ResumeLayout();
      this.ResumeLayout( false );
    }
  }
}
