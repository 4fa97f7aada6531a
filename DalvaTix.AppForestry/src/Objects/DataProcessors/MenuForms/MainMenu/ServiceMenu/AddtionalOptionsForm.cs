/*
 * Shows three option checkboxes in two sections and keeps each tied to a stored application
 * parameter. The constructor loads every checkbox from its parameter, defaulting to false, and
 * each change is written back at once in the ItemChanged handler, so closing with Exit needs no
 * separate save.
 */
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Controls.NumericUpDown;
using Resco.Drawing;
using Microsoft.WindowsCE.Forms;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu
{
  public partial class AddtionalOptionsForm : wfBaseForm
  {
    #region ProtectedProperties

    #endregion

    #region Constructors

    public AddtionalOptionsForm()
    {
      // The checkbox fields stay null until InitializeComponent creates them, so it must run
      // before their Checked values are set.
      InitializeComponent();
      optionTtnAutoDlc.Checked = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnAutoDlc, false);
      optionTtnRailDlc.Checked = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.TtnRailDlc, false);
      optionInventChangeProduction.Checked = wfApplicationParameter.GetValue<bool>(wfApplicationParameter.AddtionalOptionsEnum.InventChangeProduction, false);
    }

    #endregion

    #region Events

    private void btnExit_Click( object sender, UIMouseEventArgs e )
    {
      this.Close();
    }

    #endregion

    #region Methods
    /// <summary>
    /// The changed item is matched by the Name assigned in the designer; an item matching none of
    /// the three names is ignored. Each branch stores that checkbox's current Checked value under
    /// its own key.
    /// </summary>
    private void uiOptionView_ItemChanged( object sender, UIOptionActionEventArgs eventArgs )
    {
      string sItemName = eventArgs.Item.Name;
      if( sItemName == optionTtnAutoDlc.Name )
      {
        wfApplicationParameter.SetValue( wfApplicationParameter.AddtionalOptionsEnum.TtnAutoDlc, optionTtnAutoDlc.Checked );
      }
      else if( sItemName == optionTtnRailDlc.Name )
      {
        wfApplicationParameter.SetValue( wfApplicationParameter.AddtionalOptionsEnum.TtnRailDlc, optionTtnRailDlc.Checked );
      }
      else if( sItemName == optionInventChangeProduction.Name )
      {
        wfApplicationParameter.SetValue( wfApplicationParameter.AddtionalOptionsEnum.InventChangeProduction, optionInventChangeProduction.Checked );
      }
    }
    #region ProtectedMethods

    #endregion
    #endregion
  }
}
