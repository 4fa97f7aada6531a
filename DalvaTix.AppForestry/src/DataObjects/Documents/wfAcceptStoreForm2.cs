/*
 * Turns a button press into a store type, lets wfStoreChoice pick a store of that type, and hands
 * it back through Result with OK; the back button closes with Cancel, leaving Result null.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
    using Resco.Drawing;
    using Resco.UIElements;

    using DalvaTix.AppForestry.DataObjects.Catalogs;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.wfResco;

    public partial class wfAcceptStoreForm2 : wfBaseForm
    {
        #region Construction
        public wfAcceptStoreForm2()
        {
            this.InitializeComponent();
        }
        #endregion

        #region On.ElementEvent
        private void Panel_Click(object sender, UIMouseEventArgs e)
        {
            // Other stays only if the sender is none of the three buttons.
            wfTypeStore type = wfTypeStore.Other;
            if (sender == this.btnMedium) type = wfTypeStore.Medium;
            if (sender == this.btnLow) type = wfTypeStore.Low;
            if (sender == this.btnFactory) type = wfTypeStore.Factory;

            wfStoreChoice form = new wfStoreChoice(type, "ПРИЙМАННЯ", true, -1);
            // Both OK and a non-null Result are needed; otherwise this form is reactivated and
            // stays open for another choice.
            if ((form.ShowDialog() == System.Windows.Forms.DialogResult.OK) && (form.Result != null))
            {
                this.Result = form.Result;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
                this.Activate();
        }
        private void btnBack_Click(object sender, UIMouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
