/*
 * Dialog that lists a work contract's fields, newest wood ticket date first, and returns the one
 * the user taps. The search box narrows the list to fields with a quarter named exactly as the
 * trimmed text. The back button cancels and the arrow buttons page the list.
 * wfWoodTicket_DataTemplate is a four-label panel laid out by its designer code.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using Resco.UIElements;
using Resco.Drawing;

using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
  public partial class wfWorkContractField_Choice : wfBaseForm
  {
    public wfWorkContractField_Choice(wfWorkContract doc)
    {
      InitializeComponent();

      // With no fields, full_list stays null and the search handler does nothing.
      if (doc.workcontract_fields != null)
      {
        full_list = doc.workcontract_fields.OrderByDescending(f => f.wood_ticket.docdate).ToArray();
        uiListView1.DataSource = full_list;
      }

    }

    private void btn_Click(object sender, UIMouseEventArgs e)
    {
      wfUIButton btn = (wfUIButton)sender;
      if (btn == btnBack)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }

      if (btn == btnUp) uiListView1.PageUp(200);
      if (btn == btnDown) uiListView1.PageDown(200);
    }

    void uiTextSearch_TextChanged(object sender, EventArgs e)
    {
      if (full_list != null) {
        if (uiTextSearch.Text.Trim() == "") uiListView1.DataSource = full_list;
        else {
          try
          {
            // Matching is exact on the trimmed text, so " 12 " finds quarter "12" but not "012";
            // any exception while filtering shows the full list.
            uiListView1.DataSource = full_list
              .Where(dt => dt.field.quarters.Count(q => q.quarter.name == uiTextSearch.Text.Trim()) > 0)
              .ToArray();
          }
          catch
          { uiListView1.DataSource = full_list; }
        }
      }
    }

    public wfWorkContractField Result = null;

    void uiListView1_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
    {
      // A selection that is not a field, such as none, leaves the dialog open; otherwise Result is
      // set before it closes with OK.
      if (uiListView1.SelectedItem is wfWorkContractField)
      {
        Result = (wfWorkContractField)uiListView1.SelectedItem;
        DialogResult = DialogResult.OK;
        Close();
      }
    }
  }

  public partial class wfWoodTicket_DataTemplate : UIUserPanel
  {
    private Resco.UIElements.UILabel l_fieldName;
    private Resco.UIElements.UILabel l_Area;
    private Resco.UIElements.UILabel l_ticket;
    private Resco.UIElements.UILabel l_type;

    public wfWoodTicket_DataTemplate()
      : base()
    {
      InitializeComponent();
    }
  }
  
}
