/*
 * Shows a modal choice between the two pmMarkingType operations, accounting and change of
 * parameters, plus an exit button. All three buttons are wired to btn_Click, which records the
 * choice in Result and DialogResult and then closes the form, so the caller checks DialogResult
 * and reads Result only on OK. The two choice buttons fill a one-column grid inside uiPanel, while
 * the exit button sits on uiMainPanelControl at the bottom left, outside the grid.
 */
namespace DalvaTix.AppForestry.Planting {
    using System.Windows.Forms;
    using Microsoft.WindowsMobile.Status;
    using Microsoft.WindowsCE.Forms;

    using Resco.Controls;
    using Resco.SmartGrid;
    using Resco.SmartGrid.Bands;
    using Resco.SmartGrid.UIStyles;
    using Resco.SmartGrid.Sorting;
    using Resco.SmartGrid.Providers;

    using Resco.UIElements;
    using System.Drawing;


    using Resco.Controls.MessageBox;
    using DalvaTix.AppForestry.DataObjects;
    using DalvaTix.AppForestry.wfResco;
    using DalvaTix.AppForestry.Exchange;
    using DalvaTix.AppForestry.Systems.Scanner;

    using DalvaTix.AppForestry.Systems;


    /// <summary>
    /// Меню выбора мероприятия
    /// </summary>
    public class pmOperationMenu : wfBaseForm
    {

        /// <summary>
        /// Meaningful only when DialogResult is OK; Cancel leaves it at its previous or default
        /// value.
        /// </summary>
        public pmMarkingType Result;

        public pmOperationMenu()
        {
            // All controls, their names and their Click wiring come from InitializeComponent, so
            // the form has no buttons before this call.
            InitializeComponent();
        }

        /// <summary>
        /// One handler serves all three buttons, dispatching on the button Name, so renaming a
        /// button in the designer silently breaks its branch.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // A sender that is not a wfUIButton throws here.
            switch (((wfUIButton)sender).Name)
            {
                case "btnAccounting":
                    this.Result = pmMarkingType.Accounting;
                    this.DialogResult = DialogResult.OK;
                    break;
                case "btnChangeParams":
                    this.Result = pmMarkingType.ChangeParams;
                    this.DialogResult = DialogResult.OK;
                    break;
                // Cancel sets no Result, so the caller must check DialogResult first.
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
            // Unmatched names fall through with DialogResult unchanged, yet the form still closes.
            this.Close();
        }


        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private wfUIButton btnCancel;
        private UIGridPanel uiGridPanel1;
        private wfUIButton btnAccounting;
        private wfUIButton btnChangeParams;

        /// <summary>
        /// Освобождение ресурсов.
        /// </summary>
        /// <param name="disposing">Значение true, если нужно освободить управляемые ресурсы, иначе — false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's Dispose runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each Name set here must equal a case string in btn_Click, since that handler dispatches
        /// on Name; the grid gets one full-width column and two rows given the same percent value,
        /// one row per choice button.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnAccounting = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnChangeParams = new DalvaTix.AppForestry.wfResco.wfUIButton();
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
            this.uiCaption.Text = "САДИВНИЙ МАТЕРIАЛ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 80, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Вихiд";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10);
            this.uiGridPanel1.Children.Add(this.btnAccounting, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnChangeParams, 0, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnAccounting
            // 
            this.btnAccounting.BackColor = System.Drawing.Color.Black;
            this.btnAccounting.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnAccounting.ForeColor = System.Drawing.Color.White;
            this.btnAccounting.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 94);
            this.btnAccounting.Name = "btnAccounting";
            this.btnAccounting.RoundedCornerRadius = 15;
            this.btnAccounting.Text = "ОБЛIК";
            this.btnAccounting.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnChangeParams
            // 
            this.btnChangeParams.BackColor = System.Drawing.Color.Black;
            this.btnChangeParams.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnChangeParams.ForeColor = System.Drawing.Color.White;
            this.btnChangeParams.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 94);
            this.btnChangeParams.Name = "btnChangeParams";
            this.btnChangeParams.RoundedCornerRadius = 15;
            this.btnChangeParams.Text = "ЗМIНА\r\nПАРАМЕТРIВ";
            this.btnChangeParams.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // pmOperationMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "pmOperationMenu";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code


    }
}
