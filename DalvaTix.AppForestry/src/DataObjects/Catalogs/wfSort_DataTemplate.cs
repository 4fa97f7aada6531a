/*
 * User panel template showing one button whose text is bound to display_name.
 */
using Resco.UIElements;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public partial class wfSort_DataTemplate : UIUserPanel
    {
        public wfSort_DataTemplate()
        {
            InitializeComponent();
        }
    }
}
