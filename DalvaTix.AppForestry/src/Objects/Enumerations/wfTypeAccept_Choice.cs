/*
 * Modal dialog that asks which kind of acceptance to record. Five stacked buttons each set Result
 * and close with OK, while the back button closes with Cancel and leaves Result unchanged, so
 * callers should check for OK first.
 */
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.Controls.DetailView;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    public class wfTypeAccept_Choice : wfBaseForm
    {
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private wfResco.wfUIButton btnCuttingArea;
        private wfResco.wfUIButton btnStockRoom;
        private wfResco.wfUIButton btnSaw;
        private wfResco.wfUIButton btnBack;
        private wfResco.wfUIButton btnViolator;
        private wfResco.wfUIButton btnOther;

        /// <summary>
        /// Starts as CuttingArea, which is also what a caller sees after Cancel.
        /// </summary>
        public wfTypeAccept Result = wfTypeAccept.CuttingArea; //Результат выбора типа акцепта

        private System.ComponentModel.IContainer components = null;

        public wfTypeAccept_Choice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// каждый раз при нажатии на кнопку, происходит закрытие формы
        /// определение типа акцепта по имени кнопкии по диалогу выбора   
        /// </summary> 
        private void uiButton_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Every button wired in InitializeComponent routes here, so the cast holds for each of
            // them.
            wfResco.wfUIButton btn = (wfResco.wfUIButton)sender;
            if (btn == btnBack) DialogResult = System.Windows.Forms.DialogResult.Cancel;
            else
            {
                // Buttons are matched by reference, so at most one comparison succeeds before
                // Close ends the dialog.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                if (btn == btnCuttingArea) Result = wfTypeAccept.CuttingArea;
                if (btn == btnStockRoom) Result = wfTypeAccept.StockRoom;
                if (btn == btnSaw) Result = wfTypeAccept.Saw;
                if (btn == btnViolator) Result = wfTypeAccept.Violator;
                if (btn == btnOther) Result = wfTypeAccept.Other;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The choice buttons sit in a one-column grid inside uiPanel, while the back button goes
        /// straight onto the main panel at the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnCuttingArea = new wfResco.wfUIButton();
            this.btnStockRoom = new wfResco.wfUIButton();
            this.btnSaw = new wfResco.wfUIButton();
            this.btnViolator = new wfResco.wfUIButton();
            this.btnOther = new wfResco.wfUIButton();
            this.btnBack = new wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ПРИЙМАННЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiGridPanel1.Children.Add(this.btnCuttingArea, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnStockRoom, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnSaw, 0, 2);
            this.uiGridPanel1.Children.Add(this.btnViolator, 0, 3);
            this.uiGridPanel1.Children.Add(this.btnOther, 0, 4);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnCuttingArea
            // 
            this.btnCuttingArea.BackColor = System.Drawing.Color.Black;
            this.btnCuttingArea.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnCuttingArea.ForeColor = System.Drawing.Color.White;
            this.btnCuttingArea.Image = wfImageManager.GetImage("Iconic.Menu.CuttingArea");
            this.btnCuttingArea.ImageAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.btnCuttingArea.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnCuttingArea.Name = "btnCuttingArea";
            this.btnCuttingArea.Padding = new Resco.UIElements.Thickness(10, 0, 0, 0);
            this.btnCuttingArea.RoundedCornerRadius = 10;
            this.btnCuttingArea.Text = "НА  ЛIСОСIЦI";
            this.btnCuttingArea.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            this.btnCuttingArea.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnCuttingArea.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnStockRoom
            // 
            this.btnStockRoom.BackColor = System.Drawing.Color.Black;
            this.btnStockRoom.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnStockRoom.ForeColor = System.Drawing.Color.White;
            this.btnStockRoom.Image = wfImageManager.GetImage("Iconic.Menu.StockRoom");
            this.btnStockRoom.ImageAlignment = Resco.Drawing.Alignment.MiddleRight;
            this.btnStockRoom.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnStockRoom.Name = "btnStockRoom";
            this.btnStockRoom.Padding = new Resco.UIElements.Thickness(0, 0, 10, 0);
            this.btnStockRoom.RoundedCornerRadius = 10;
            this.btnStockRoom.TabIndex = 2;
            this.btnStockRoom.Text = "НА  СКЛАДАХ";
            this.btnStockRoom.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.btnStockRoom.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnStockRoom.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnSaw
            // 
            this.btnSaw.BackColor = System.Drawing.Color.Black;
            this.btnSaw.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSaw.ForeColor = System.Drawing.Color.White;
            this.btnSaw.Image = wfImageManager.GetImage("Iconic.Menu.Saw");
            this.btnSaw.ImageAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.btnSaw.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnSaw.Name = "btnSaw";
            this.btnSaw.Padding = new Resco.UIElements.Thickness(5, 0, 0, 0);
            this.btnSaw.RoundedCornerRadius = 10;
            this.btnSaw.TabIndex = 4;
            this.btnSaw.Text = "ВIД РОЗКРЯЖУВАННЯ";
            this.btnSaw.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            this.btnSaw.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnSaw.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnViolator
            // 
            this.btnViolator.BackColor = System.Drawing.Color.Black;
            this.btnViolator.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnViolator.ForeColor = System.Drawing.Color.White;
            this.btnViolator.Image = wfImageManager.GetImage("Iconic.Violation");
            this.btnViolator.ImageAlignment = Resco.Drawing.Alignment.MiddleRight;
            this.btnViolator.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnViolator.Name = "btnViolator";
            this.btnViolator.Padding = new Resco.UIElements.Thickness(5, 0, 5, 0);
            this.btnViolator.RoundedCornerRadius = 10;
            this.btnViolator.TabIndex = 5;
            this.btnViolator.Text = "ВІД  ПОРУШНИКІВ";
            this.btnViolator.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.btnViolator.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnViolator.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnOther
            // 
            this.btnOther.BackColor = System.Drawing.Color.Black;
            this.btnOther.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnOther.ForeColor = System.Drawing.Color.White;
            this.btnOther.Image = wfImageManager.GetImage("Iconic.Menu.Something");
            this.btnOther.ImageAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.btnOther.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 41);
            this.btnOther.Name = "btnOther";
            this.btnOther.Padding = new Resco.UIElements.Thickness(5, 0, 5, 0);
            this.btnOther.RoundedCornerRadius = 10;
            this.btnOther.TabIndex = 6;
            this.btnOther.Text = "ІНШІ  НАДХОДЖЕННЯ";
            this.btnOther.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            this.btnOther.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnOther.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 252, 0, 0, 60, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // wfTypeAccept_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfTypeAccept_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
