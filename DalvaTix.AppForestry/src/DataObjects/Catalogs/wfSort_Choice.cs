/*
 * Shows the enabled, unmarked sorts as a two-column picker and returns the one the user chooses.
 * The ordered sorts alternate between the left and right lists. A button action inside an item's
 * template stores that sort in Result and closes with OK, while the back button closes with
 * Cancel.
 */
namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    using OpenNETCF.ORM;
    using Resco.UIElements;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DalvaTix.AppForestry;
    using DalvaTix.AppForestry.Objects;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.wfResco;

    public class wfSort_Choice : wfBaseForm
    {
        private wfUIButton btnBack;
        private UIListView uiLeftList;
        private UIListView uiRightList;
        /// <summary>
        /// Remains null when the form closes through the back button.
        /// </summary>
        public wfSort Result = null;
        private IContainer components = null;
        private wfSort_DataTemplate wfSort_DataTemplateLeft;
        private wfSort_DataTemplate wfSort_DataTemplateRight;

        public wfSort_Choice()
        {
            this.InitializeComponent();
            wfSort[] source = wfSqlManager.DataStore.Select<wfSort>(new FilterCondition[] { new FilterCondition("FlagEN", true), new FilterCondition("marked", false) });
            // Entries named "-" go after all others because false orders before true; the rest
            // follow by name.
            var se = from s in source
                orderby s.name == "-", s.name
                select s;
            // Even positions go left and odd ones right, so sorts A to E put A, C, E left and B, D
            // right.
            this.uiLeftList.DataSource = se.Where<wfSort>((x, i) => (i % 2) == 0).ToArray<wfSort>();
            this.uiRightList.DataSource = se.Where<wfSort>((x, i) => (i % 2) == 1).ToArray<wfSort>();
        }

        private void btnBack_Click(object sender, UIMouseEventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnBack = new wfUIButton();
            this.uiLeftList = new UIListView();
            this.wfSort_DataTemplateLeft = new wfSort_DataTemplate();
            this.wfSort_DataTemplateRight = new wfSort_DataTemplate();
            this.uiRightList = new UIListView();
            this.uiMainPanelControl.SuspendElementLayout();
            this.wfSort_DataTemplateLeft.SuspendLayout();
            this.wfSort_DataTemplateRight.SuspendLayout();
            base.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new Font("Tahoma", 9f, FontStyle.Regular);
            this.uiMainPanelControl.Size = new Size(240, 0x126);
            this.uiCaption.Text = "ВИБІР КЛАСУ ЯКОСТІ";
            this.uiPanel.Children.Add(this.uiLeftList);
            this.uiPanel.Children.Add(this.uiRightList);
            this.btnBack.BackColor = Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 0x2c);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new UIMouseEventHandler(this.btnBack_Click);
            this.uiLeftList.ActiveTemplateMode = UIListViewActiveTemplateMode.Insert;
            this.uiLeftList.AllowedScrollDirection = ScrollDirection.Vertical;
            this.uiLeftList.BorderThickness = 0;
            this.uiLeftList.DataTemplate = this.wfSort_DataTemplateLeft;
            this.uiLeftList.Layout = new ElementLayout(HAlignment.Left, VAlignment.Fill, 0, 0, 0, 3, 0x77, 0xe1);
            this.uiLeftList.Name = "uiLeftList";
            this.uiLeftList.ScrollBarsVisibility = ScrollBars.None;
            this.uiLeftList.SelectedIndexChanging += new SelectedIndexChangingEventHandler(this.uiList_SelectedIndexChanging);
            this.uiLeftList.TemplateElementAction += new UIListViewTemplateActionEventHandler(this.uiList_TemplateElementAction);
            this.wfSort_DataTemplateLeft.Layout = new ElementLayout(HAlignment.Center, VAlignment.Top, 0, 0, 0, 0, 0x77, 80);
            this.wfSort_DataTemplateLeft.Name = "wfSort_DataTemplateLeft";
            this.wfSort_DataTemplateRight.Layout = new ElementLayout(HAlignment.Center, VAlignment.Top, 0, 0, 0, 0, 0x77, 80);
            this.wfSort_DataTemplateRight.Name = "wfSort_DataTemplateRight";
            this.uiRightList.ActiveTemplateMode = UIListViewActiveTemplateMode.Insert;
            this.uiRightList.AllowedScrollDirection = ScrollDirection.Vertical;
            this.uiRightList.BorderThickness = 0;
            this.uiRightList.DataTemplate = this.wfSort_DataTemplateRight;
            this.uiRightList.Layout = new ElementLayout(HAlignment.Right, VAlignment.Fill, 0, 0, 0, 3, 0x77, 0xe1);
            this.uiRightList.Name = "uiRightList";
            this.uiRightList.ScrollBarsVisibility = ScrollBars.None;
            this.uiRightList.TabIndex = 1;
            this.uiRightList.SelectedIndexChanging += new SelectedIndexChangingEventHandler(this.uiList_SelectedIndexChanging);
            this.uiRightList.TemplateElementAction += new UIListViewTemplateActionEventHandler(this.uiList_TemplateElementAction);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 0x126);
            base.Name = "wfSort_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.wfSort_DataTemplateLeft.ResumeLayout();
            this.wfSort_DataTemplateRight.ResumeLayout();
            base.ResumeLayout(false);
        }

        private void uiList_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
        {
            // Every selection change is cancelled, so tapping a row never selects it; only
            // template actions choose.
            e.Cancel = true;
        }

        private void uiList_TemplateElementAction(object sender, UIListViewTemplateActionEventArgs e)
        {
            // Ignores actions not raised by a button or not carrying a sort.
            if ((sender is wfUIButton) && (e.ItemData is wfSort))
            {
                this.Result = (wfSort) e.ItemData;
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
    }
}
