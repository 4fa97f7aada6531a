namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Resco.UIElements.Controls;
    using Resco.UIElements;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.wfResco;


    partial class wfStoreChoice : DalvaTix.AppForestry.Systems.wfBaseForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private wfUIButton btnCancel;
        private wfUIButton btnDown;
        private wfUIButton btnUp;
        private Resco.UIElements.UIListView uiListView;
        private wfStoreChoiceItemTemplate ItemTemplate1;
        private wfStoreChoiceItemTemplate ItemTemplate2;

        private System.ComponentModel.IContainer components = null;


        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new wfUIButton();
            this.btnDown = new wfUIButton();
            this.btnUp = new wfUIButton();
            this.uiListView = new Resco.UIElements.UIListView();
            this.ItemTemplate1 = new wfStoreChoiceItemTemplate();
            this.ItemTemplate2 = new wfStoreChoiceItemTemplate();
            this.uiMainPanelControl.SuspendElementLayout();
            this.ItemTemplate1.SuspendLayout();
            this.ItemTemplate2.SuspendLayout();
            this.SuspendLayout();
            // uiMainPanelControl
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnDown);
            this.uiMainPanelControl.Children.Add(this.btnUp);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // uiCaption
            this.uiCaption.Layout = new Resco.UIElements.ElementLayout(
            Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 
            0, 0, 0, 240, 36);
            this.uiCaption.Text = "A\r\nB";
            // uiPanel
            this.uiPanel.Children.Add(this.uiListView);
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(
            Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Fill, 0, 
            36, 0, 44, 240, 214);

            // btnCancel
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(
                Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 
                0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click +=
                new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // btnDown
            this.btnDown.BackColor = System.Drawing.Color.Black;
            this.btnDown.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.btnDown.Layout = new ElementLayout(
                 HAlignment.Right, VAlignment.Bottom, 210, 268, 0, 0, 50, 40);
            this.btnDown.Name = "btnDown";
            this.btnDown.TabIndex = 3;
            this.btnDown.Click +=
                new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // btnUp
            this.btnUp.BackColor = System.Drawing.Color.Black;
            this.btnUp.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.btnUp.Layout = new ElementLayout(
                 HAlignment.Right, VAlignment.Bottom, 0, 274, 54, 0, 50, 40);
            this.btnUp.Name = "btnUp";
            this.btnUp.TabIndex = 4;
            this.btnUp.Click +=
                new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // uiListView
            this.uiListView.CellPadding = new Thickness(10, 10, 10, 0);
            this.uiListView.DataTemplate = this.ItemTemplate1;
            this.uiListView.Layout = new Resco.UIElements.ElementLayout(
                 Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Fill, 0, 
               0, 0, 0, 240, 214);
            this.uiListView.Name = "uiListView";
            this.uiListView.SelectedDataTemplate = this.ItemTemplate2;
            this.uiListView.SelectedItemChanged += uiListView1_SelectedItemChanged;
            // ItemTemplate1
            this.ItemTemplate1.Layout = new Resco.UIElements.ElementLayout(
                 Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 
                0, 0, 0, 238, 45);
            this.ItemTemplate1.Name = "ItemTemplate1";
            // ItemTemplate2
            this.ItemTemplate2.BackColor = System.Drawing.Color.DarkGray;
            this.ItemTemplate2.Layout = new Resco.UIElements.ElementLayout(
                 Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 
               0, 0, 0, 0, 238, 45);
            this.ItemTemplate2.Name = "ItemTemplate2";
            // wfStoreChoice
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfStoreChoice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ItemTemplate1.ResumeLayout();
            this.ItemTemplate2.ResumeLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
