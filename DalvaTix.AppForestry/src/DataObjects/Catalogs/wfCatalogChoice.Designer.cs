using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    partial class wfCatalogChoice
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uiListView = new UIListView();
            this.DataTemplate = new wfCatalog_DataTemplate();
            this.SelectedTemplate = new wfCatalog_DataTemplate();
            this.uiButton_Close = new wfUIButton();
            this.uiButton_Backward = new wfUIButton();
            this.uiButton_Forward = new wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectedTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiButton_Close);
            this.uiMainPanelControl.Children.Add(this.uiButton_Backward);
            this.uiMainPanelControl.Children.Add(this.uiButton_Forward);
            this.uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.uiMainPanelControl.Size = new Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiListView);
            // 
            // uiListView
            // 
            this.uiListView.AllowedScrollDirection = ScrollDirection.Vertical;
            this.uiListView.BorderThickness = 0;
            this.uiListView.CellMinimumSize = new Size(40, 40);
            this.uiListView.CellPadding = new Thickness(5, 5, 5, 0);
            this.uiListView.DataTemplate = this.DataTemplate;
            this.uiListView.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiListView.Name = "uiListView";
            this.uiListView.ScrollBarsVisibility = ScrollBars.None;
            this.uiListView.SelectedDataTemplate = this.SelectedTemplate;
            this.uiListView.TabIndex = 1;
            this.uiListView.Click += new UIMouseEventHandler(this.uiListView_Click);
            // 
            // DataTemplate
            // 
            this.DataTemplate.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 194, 40);
            this.DataTemplate.Name = "DataTemplate";
            // 
            // SelectedTemplate
            // 
            this.SelectedTemplate.BackColor = Color.DarkGray;
            this.SelectedTemplate.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 194, 40);
            this.SelectedTemplate.Name = "SelectedTemplate";
            this.SelectedTemplate.TabIndex = 2;
            // 
            // uiButton_Close
            // 
            this.uiButton_Close.BackColor = Color.Black;
            this.uiButton_Close.BackgroundImageProperties = new ImageBrushProperties(new Size(0, 0), new Point(0, 0));
            this.uiButton_Close.BorderColor = Color.Black;
            this.uiButton_Close.BorderThickness = 0;
            this.uiButton_Close.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            this.uiButton_Close.ForeColor = Color.White;
            this.uiButton_Close.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.uiButton_Close.IsFocusable = false;
            this.uiButton_Close.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            this.uiButton_Close.Name = "uiButton_Close";
            this.uiButton_Close.PressedBackground.BackColor = Color.Transparent;
            this.uiButton_Close.TabIndex = 4;
            this.uiButton_Close.Tag = "4";
            this.uiButton_Close.Click += new UIMouseEventHandler(this.uiButton_Close_Click);
            // 
            // uiButton_Backward
            // 
            this.uiButton_Backward.BackColor = Color.Black;
            this.uiButton_Backward.BorderThickness = 0;
            this.uiButton_Backward.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.uiButton_Backward.IsFocusable = false;
            this.uiButton_Backward.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 2, 2, 64, 2, 60, 40);
            this.uiButton_Backward.Name = "uiButton_Backward";
            this.uiButton_Backward.PressedBackground.BackColor = Color.Transparent;
            this.uiButton_Backward.TabIndex = 5;
            this.uiButton_Backward.Click += new UIMouseEventHandler(this.uiButton_Click);
            // 
            // uiButton_Forward
            // 
            this.uiButton_Forward.BackColor = Color.Black;
            this.uiButton_Forward.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.uiButton_Forward.IsFocusable = false;
            this.uiButton_Forward.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            this.uiButton_Forward.Name = "uiButton_Forward";
            this.uiButton_Forward.PressedBackground.BackColor = Color.Transparent;
            this.uiButton_Forward.TabIndex = 6;
            this.uiButton_Forward.Click += new UIMouseEventHandler(this.uiButton_Click);
            // 
            // wfCatalogChoice
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 294);
            this.Name = "wfCatalogChoice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectedTemplate.ResumeLayout();
            this.ResumeLayout(false);
        }

        private wfCatalog_DataTemplate DataTemplate;
        private wfUIButton uiButton_Close;
        private wfUIButton uiButton_Backward;
        private wfUIButton uiButton_Forward;
        private UIListView uiListView;
    }
}
