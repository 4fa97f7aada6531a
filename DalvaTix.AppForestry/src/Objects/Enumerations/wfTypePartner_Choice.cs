/*
 * Lets the user pick one of two partner types. All three buttons share one click handler: the back
 * button sets DialogResult to Cancel, and the other two set Result and DialogResult to OK before
 * the form closes.
 */
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    public partial class wfTypePartner_Choice : wfBaseForm
    {
        /// <summary>
        /// Starts as IndependentContractor, so a caller that reads it after Cancel gets this
        /// default.
        /// </summary>
        public wfTypePartner Result = wfTypePartner.IndependentContractor;

        public wfTypePartner_Choice()
        {
            InitializeComponent();
        }

        void uiButton_Click(object sender, UIMouseEventArgs e)
        {
            wfResco.wfUIButton w_btn = (wfResco.wfUIButton)sender;
            if (w_btn == btnBack)
                this.DialogResult = DialogResult.Cancel;
            else
            {
                if (w_btn == btnIndependentContractor)
                    Result = wfTypePartner.IndependentContractor;
                if (w_btn == btnOwnTeam)
                    Result = wfTypePartner.OwnTeam;
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}
