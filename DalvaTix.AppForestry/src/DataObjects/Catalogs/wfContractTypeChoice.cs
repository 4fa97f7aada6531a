/*
 * Two large buttons let the user pick a contract party type; either closes the form with OK,
 * storing the choice in Result and its description in Result2. Both back buttons close with Cancel
 * and leave these fields unset, so callers should read them only after OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Systems;
using Resco.UIElements;

using DalvaTix.AppForestry.Objects.Enumerations;
using icms = DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	public partial class wfContractTypeChoice : wfBaseForm
    {
        /// <summary>
        /// After a Cancel close this keeps the enum's default value.
        /// </summary>
        public wfContractType Result;
        public String Result2 = "";

        public wfContractTypeChoice()
        {
            InitializeComponent();
        }

        private void btnBack_Click(object sender, UIMouseEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void uiPanel_Click(object sender, UIMouseEventArgs e)
        {
            var panel = (UIButton)sender;
            // The branch is chosen by the button's Name string, so renaming a button sends its
            // clicks to Unknown.
            switch (panel.Name)
            {
                case "uiButton1":
                    Result = wfContractType.Іndividual;
                    break;
                case "uiButton2":
                    Result = wfContractType.Legal;
                    break;
                default:
                    Result = wfContractType.Unknown;
                    break;
            }
            // The description is taken after the switch, so Result2 always matches Result, Unknown
            // included.
            Result2 = EnumHelper.Description(Result);
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
	} // class
} // namespace
