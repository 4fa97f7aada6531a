using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    partial class wfOperation_Choice
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Type Result = null;

        public int type_id = -1;

        #region Windows Form Designer generated code
         
        private void InitializeComponent()
        {
            btnCancel = new wfUIButton();
            btnAccept = new wfUIButton();
            btnMove = new wfUIButton();
            btnMoveOut = new wfUIButton();
            btnSale = new wfUIButton();
            btnInvent = new wfUIButton();
            btnNonClosed = new wfUIButton();
            uiGridPanel = new Resco.UIElements.UIGridPanel();
            uiMainPanelControl.SuspendElementLayout();
            SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel);
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 22, 0, 22, 240, 228);
            // 
            // btnCancel
            // 
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 30);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.BackColor = System.Drawing.Color.Black;
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = Systems.wfImageManager.GetImage("Menu.Accept.Accept");
            this.btnAccept.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnAccept.RoundedCornerRadius = 10;
            this.btnAccept.Text = "ПРИЙМАННЯ";
            this.btnAccept.TextAlignment = Resco.Drawing.Alignment.Right;   
            this.btnAccept.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnAccept.TextPadding = new Resco.UIElements.Thickness(25, 0, 0, 0);
            this.btnAccept.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnMove
            // 
            this.btnMove.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 30);
            this.btnMove.Name = "btnMove";
            this.btnMove.BackColor = System.Drawing.Color.Black;
            this.btnMove.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMove.ForeColor = System.Drawing.Color.White;
            this.btnMove.Image = Systems.wfImageManager.GetImage("Menu.Move");
            this.btnMove.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnMove.RoundedCornerRadius = 10;
            this.btnMove.TabIndex = 1;
            this.btnMove.Text = "ПЕРЕМIЩЕННЯ";
            this.btnMove.TextAlignment = Resco.Drawing.Alignment.Left;    
            this.btnMove.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnMove.TextPadding = new Resco.UIElements.Thickness(0, 0, 15, 0); 
            this.btnMove.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnMoveOut
            // 
            this.btnMoveOut.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 30);
            this.btnMoveOut.Name = "btnMoveOut";
            this.btnMoveOut.BackColor = System.Drawing.Color.Black;
            this.btnMoveOut.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMoveOut.ForeColor = System.Drawing.Color.White;
            this.btnMoveOut.Image = Systems.wfImageManager.GetImage("Menu.MoveOut");
            this.btnMoveOut.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnMoveOut.RoundedCornerRadius = 10;
            this.btnMoveOut.TabIndex = 2;
            this.btnMoveOut.Text = "ВИВЕЗЕННЯ";
            this.btnMoveOut.TextAlignment = Resco.Drawing.Alignment.Right;    
            this.btnMoveOut.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnMoveOut.TextPadding = new Resco.UIElements.Thickness(30, 0, 0, 0);
            this.btnMoveOut.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnSale
            // 
            this.btnSale.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 30);
            this.btnSale.Name = "btnSale";
            this.btnSale.BackColor = System.Drawing.Color.Black;
            this.btnSale.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSale.ForeColor = System.Drawing.Color.White;
            this.btnSale.Image = Systems.wfImageManager.GetImage("Menu.Sale");
            this.btnSale.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnSale.RoundedCornerRadius = 10;
            this.btnSale.TabIndex = 3;
            this.btnSale.Text = "РЕАЛIЗАЦIЯ";
            this.btnSale.TextAlignment = Resco.Drawing.Alignment.Left;       
            this.btnSale.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnSale.TextPadding = new Resco.UIElements.Thickness(0, 0, 20, 0);
            this.btnSale.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnInvent
            // 
            this.btnInvent.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 30);
            this.btnInvent.Name = "btnInvent";
            this.btnInvent.BackColor = System.Drawing.Color.Black;
            this.btnInvent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnInvent.ForeColor = System.Drawing.Color.White;
            this.btnInvent.Image = Systems.wfImageManager.GetImage("Menu.Invent.Invent");
            this.btnInvent.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnInvent.RoundedCornerRadius = 10;
            this.btnInvent.TabIndex = 4;
            this.btnInvent.Text = "IНВЕНТАРИЗАЦIЯ";
            this.btnInvent.TextAlignment = Resco.Drawing.Alignment.Right;   
            this.btnInvent.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnInvent.TextPadding = new Resco.UIElements.Thickness(5, 0, 0, 0);
            this.btnInvent.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnNonClosed
            // 
            this.btnNonClosed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 6, 0, 6, 0, 220, 30);
            this.btnNonClosed.Name = "btnNonClosed";
            this.btnNonClosed.BackColor = System.Drawing.Color.Black;
            this.btnNonClosed.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnNonClosed.ForeColor = System.Drawing.Color.White;
            this.btnNonClosed.Image = Systems.wfImageManager.GetImage("Menu.Something");
            this.btnNonClosed.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnNonClosed.RoundedCornerRadius = 10;
            this.btnNonClosed.TabIndex = 3;
            this.btnNonClosed.Text = "НЕПРОВЕДЕНІ";
            this.btnNonClosed.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnNonClosed.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnNonClosed.TextPadding = new Resco.UIElements.Thickness(0, 0, 20, 0);
            this.btnNonClosed.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.uiGridPanel.CellPadding = new Resco.UIElements.Thickness(4);
            this.uiGridPanel.Children.Add(this.btnAccept, 0, 0);
            this.uiGridPanel.Children.Add(this.btnMove, 0, 1);
            this.uiGridPanel.Children.Add(this.btnMoveOut, 0, 2);
            this.uiGridPanel.Children.Add(this.btnSale, 0, 3);
            this.uiGridPanel.Children.Add(this.btnInvent, 0, 4);
            this.uiGridPanel.Children.Add(this.btnNonClosed, 0, 5);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            // 
            // wfOperation_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfOperation_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private wfUIButton btnCancel;
        private wfUIButton btnAccept;
        private wfUIButton btnMove;
        private wfUIButton btnMoveOut;
        private wfUIButton btnSale;
        private wfUIButton btnInvent;
        private wfUIButton btnNonClosed;
        private Resco.UIElements.UIGridPanel uiGridPanel;

        public string Caption
        {
            get
            {
                return uiCaption.Text;
            }
            set
            {
                uiCaption.Text = value;
            }
        }

        public string CancelText
        {
            get
            {
                return btnCancel.Text;
            }
            set
            {
                btnCancel.Text = value;
            }
        }
 
    }
}
