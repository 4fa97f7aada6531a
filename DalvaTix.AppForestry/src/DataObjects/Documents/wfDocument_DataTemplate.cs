/*
 * Row panel for one document; the constructor only builds the designer's bound labels and buttons.
 */
using Resco.UIElements;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfDocument_DataTemplate : UIUserPanel
    {

        public wfDocument_DataTemplate()
        {
            InitializeComponent();
        }
    }
}
