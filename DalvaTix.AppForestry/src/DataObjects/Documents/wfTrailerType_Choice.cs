/*
 * Dialog for picking a trailer type. Either type button sets Result to the matching type and
 * Result2 to its description, then closes with OK. The back button closes with Cancel and leaves
 * both fields unchanged, so callers should read them only after OK.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfTrailerType_Choice : wfBaseForm
    {
        public wfTrailerType_Choice()
        {
            InitializeComponent();
        }

        public wfTrailerType Result;
        /// <summary>
        /// Stays empty unless a type button was clicked.
        /// </summary>
        public string Result2 = "";

        private void btnBack_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;            
            this.Close();
        }

        private void uiPanel_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var ctrl = (Resco.UIElements.UIButton)sender;
            switch (ctrl.Name)
            {
                case "uiButton1":
                    Result = wfTrailerType.Trailer;
                    break;
                case "uiButton2":
                    Result = wfTrailerType.Semitrailer;
                    break;
                // Any other sender name gives Unknown, and its description still goes into
                // Result2.
                default:
                    Result = wfTrailerType.Unknown;
                    break;
            }

            Result2 = Result.Description();            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
