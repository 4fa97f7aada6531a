/*
 * Modal menu form that lets the user choose an inventory mode from three stacked buttons, with a
 * back button below them. Every button is wired to the one click handler. That handler sets
 * DialogResult and, for the two allowed modes, Result, and then closes the form. The balance check
 * button is blocked: it shows an access-denied message and returns Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Resco.UIElements;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.Enumerations { 
	/// <summary>
	/// 'form' description of the document 
    /// "Типи облікiв залишкiв"
	/// </summary>
	 
	public class wfTypeInvent_Chioce: wfBaseForm {
       
        /// <summary>
        /// Only the tag-replacement and quality-change buttons assign this, so after Cancel it
        /// keeps whatever value it had before.
        /// </summary>
        public wfTypeInvent Result;
        private wfUIButton btnCancel;
        private UIGridPanel uiGridPanel;
        private wfUIButton btnBalanceInvent;
        private wfUIButton btnLabelExchange;
        private wfUIButton btnQualityChange;
        
        private System.ComponentModel.IContainer components = null;
        
        public wfTypeInvent_Chioce() {
			InitializeComponent();
        }

        /// <summary>
        /// handler for button actions
        /// 
        /// btnBalanceInvent
        /// access blocked, DialogResult = Cancel;
        /// 
        /// btnLabelExchange
        /// Result = wfTypeInvent.LabelExchange;
        /// 
        /// btnQualityChange
        /// Result = wfTypeInvent.QualityChange;
        ///     
        /// btnCancel
        /// DialogResult = Cancel;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e) {
            wfUIButton btn = (wfUIButton)sender;
            // OK is preset so the two selection cases need not set it; the blocked and cancel
            // cases overwrite it with Cancel. A button whose Name matches no case would close with
            // OK and leave Result unchanged.
            DialogResult = DialogResult.OK;
            // Dispatch relies on the Name strings assigned in InitializeComponent. A button
            // renamed there without a matching case falls through to the preset OK.
            switch (btn.Name) {

                case ("btnBalanceInvent"):
                    DialogResult = DialogResult.Cancel;
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Доступ заблоковано !!!");

                    break;

                case ("btnLabelExchange"):
                    Result = wfTypeInvent.LabelExchange;                   
                    break;

                case ("btnQualityChange"):
                    Result = wfTypeInvent.QualityChange;
                    break;
                
                case ("btnCancel"):
                    DialogResult = DialogResult.Cancel;
                    break;
            }

            // Every path closes the form, including the blocked one after its message.
            Close();
        }

        protected override void Dispose(bool disposing){
                if(disposing && (components != null)){
                    components.Dispose();
                }
			base.Dispose(disposing);
		}
    
		#region Windows Form Designer generated code
		/// <summary>
		/// Each button's Click is attached to btn_Click here, and the Name values set below are
		/// what that handler switches on.
		/// </summary>
		private void InitializeComponent() {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.btnBalanceInvent = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLabelExchange = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnQualityChange = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "IНВЕНТАРИЗАЦIЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            //
            // uiGridPanel
            //
            this.uiGridPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiGridPanel.Children.Add(this.btnBalanceInvent, 0, 0);
            this.uiGridPanel.Children.Add(this.btnLabelExchange, 0, 1);
            this.uiGridPanel.Children.Add(this.btnQualityChange, 0, 2);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel.EnableScroll = false;
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percentage, true));
            // 
            // btnBalanceInvent
            // 
            this.btnBalanceInvent.Image = wfImageManager.GetImage("Menu.Invent.BalanceInvent");
            this.btnBalanceInvent.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnBalanceInvent.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 5, 5, 5, 5, 230, 66);
            this.btnBalanceInvent.Name = "btnBalanceInvent";
            this.btnBalanceInvent.TabIndex = 3;
            this.btnBalanceInvent.Text = "ЗВIРКА ЗАЛИШКIВ";
            this.btnBalanceInvent.TextImageRelation = Resco.UIElements.TextImageRelation.ImageBeforeText;
            this.btnBalanceInvent.TextPadding = new Resco.UIElements.Thickness(5, 0, 125, 0);
            this.btnBalanceInvent.RoundedCornerRadius = 10;
            this.btnBalanceInvent.ForeColor = System.Drawing.Color.White;
            this.btnBalanceInvent.BackColor = System.Drawing.Color.Black;
            this.btnBalanceInvent.Font = new System.Drawing.Font("Tahoma", 12F, FontStyle.Bold);
            this.btnBalanceInvent.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLabelExchange
            // 
            this.btnLabelExchange.Image = wfImageManager.GetImage("Menu.Invent.LabelExchange");
            this.btnLabelExchange.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnLabelExchange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 5, 5, 5, 5, 230, 66);
            this.btnLabelExchange.Name = "btnLabelExchange";
            this.btnLabelExchange.TabIndex = 4;
            this.btnLabelExchange.Text = "ЗАМIНА БИРОК";
            this.btnLabelExchange.TextImageRelation = Resco.UIElements.TextImageRelation.ImageBeforeText;
            this.btnLabelExchange.TextPadding = new Resco.UIElements.Thickness(120, 0, 0, 0);
            this.btnLabelExchange.RoundedCornerRadius = 10;
            this.btnLabelExchange.ForeColor = System.Drawing.Color.White;
            this.btnLabelExchange.BackColor = System.Drawing.Color.Black;
            this.btnLabelExchange.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnLabelExchange.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            //
            // btnQualityChange
            //
            this.btnQualityChange.Image = wfImageManager.GetImage("Menu.Invent.QualityChange");
            this.btnQualityChange.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnQualityChange.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 5, 5, 5, 5, 230, 66);
            this.btnQualityChange.Name = "btnQualityChange";
            this.btnQualityChange.TabIndex = 5;
            this.btnQualityChange.Text = "ЗМIНА ЯКОСТI";
            this.btnQualityChange.TextImageRelation = Resco.UIElements.TextImageRelation.ImageBeforeText;
            this.btnQualityChange.TextPadding = new Resco.UIElements.Thickness(20, 0, 140, 0);
            this.btnQualityChange.RoundedCornerRadius = 10;
            this.btnQualityChange.ForeColor = System.Drawing.Color.White;
            this.btnQualityChange.BackColor = System.Drawing.Color.Black;
            this.btnQualityChange.Font = new System.Drawing.Font("Tahoma", 12F, FontStyle.Bold);
            this.btnQualityChange.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfTypeInvent_Chioce
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfTypeInvent_Chioce";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }

}
