using Resco.UIElements;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfAssortmentPanel
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
