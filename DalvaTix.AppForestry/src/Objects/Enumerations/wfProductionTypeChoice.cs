/*
 * A modal picker for the production type: the constructors enable or disable the whip button from
 * the document type and accept type. One click handler, wired in the designer to all four buttons,
 * sets DialogResult, stores the chosen type in Result and closes the form.
 */
using System;
using DalvaTix.AppForestry.Systems;
namespace DalvaTix.AppForestry.Objects.Enumerations
{
    public partial class wfProductionTypeChoice : wfBaseForm
    {
        /// <summary>
        /// Stays Assortment when Back is pressed, so callers must check DialogResult before reading
        /// it.
        /// </summary>
        public wfTypeProduction Result = wfTypeProduction.Assortment;

        public wfProductionTypeChoice() { InitializeComponent(); }

        /// <summary>
        /// Whip is disabled for wfSale, and for wfAccept with Saw; any other document type leaves
        /// it enabled.
        /// </summary>
        public wfProductionTypeChoice(Type docType, wfTypeAccept typeAccept) : this()
        {
            btnWhip.Enabled = true;
            if (docType == typeof(DataObjects.Documents.wfSale))
            {
                btnWhip.Enabled = false; // для продажи запрещаем 
            }

            if (docType == typeof(DataObjects.Documents.wfAccept))
            {
                if (typeAccept == wfTypeAccept.Saw) btnWhip.Enabled = false;
            }

        }


        /// <summary>
        /// Defaulting to CuttingArea means a wfAccept opened this way keeps Whip enabled.
        /// </summary>
        public wfProductionTypeChoice(Type docType) : this(docType, wfTypeAccept.CuttingArea) { }


        void uiButton_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfResco.wfUIButton btnSender = (wfResco.wfUIButton)sender;
            if (btnSender == btnBack)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                if (btnSender == btnAssortment) Result = wfTypeProduction.Assortment;
                if (btnSender == btnStack) Result = wfTypeProduction.Stack;
                if (btnSender == btnWhip) Result = wfTypeProduction.Whip;
            }
            this.Close();
        }
    }
}
