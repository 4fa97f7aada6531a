/*
 * Row panel for one work-contract field; the constructor only builds the designer's bound labels.
 */
using Resco.UIElements;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfWorkContractField_Template : UIUserPanel
    {
        public wfWorkContractField_Template()
        {
            InitializeComponent();
        }
    }
}
