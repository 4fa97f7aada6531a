namespace DalvaTix.AppForestry.DataObjects.Documents
{
    using Resco.Drawing;
    using Resco.UIElements;

    using DalvaTix.AppForestry.DataObjects.Catalogs;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.wfResco;

    partial class wfAcceptStoreForm2
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public wfStore Result = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnMedium = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLow = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnFactory = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "ПУНКТ ПРИЙМАННЯ";
            this.uiPanel.Children.Add(this.uiGridPanel1);
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2, 2, 2, 2);
            this.uiGridPanel1.Children.Add(this.btnMedium, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnLow, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnFactory, 0, 2);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Proportional, true));
            this.btnMedium.BackColor = System.Drawing.Color.Black;
            this.btnMedium.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnMedium.ForeColor = System.Drawing.Color.White;
            this.btnMedium.Image = wfImageManager.GetImage("Menu.Store.StoreMedium");
            this.btnMedium.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnMedium.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnMedium.Name = "btnMedium";
            this.btnMedium.Padding = new Resco.UIElements.Thickness(5, 0, 0, 0);
            this.btnMedium.RoundedCornerRadius = 10;
            this.btnMedium.Text = "франко -\r\nПРОМIЖНИЙ";
            this.btnMedium.TextAlignment = Resco.Drawing.Alignment.Center;
            this.btnMedium.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnMedium.Click += new Resco.UIElements.UIMouseEventHandler(this.Panel_Click);
            this.btnLow.BackColor = System.Drawing.Color.Black;
            this.btnLow.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnLow.ForeColor = System.Drawing.Color.White;
            this.btnLow.Image = wfImageManager.GetImage("Menu.Store.StoreLow");
            this.btnLow.ImageAlignment = Resco.Drawing.Alignment.Center;
            this.btnLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnLow.Name = "btnLow";
            this.btnLow.Padding = new Resco.UIElements.Thickness(0, 0, 10, 0);
            this.btnLow.RoundedCornerRadius = 10;
            this.btnLow.TabIndex = 1;
            this.btnLow.Text = "франко -\r\nНИЖНIЙ";
            this.btnLow.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnLow.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnLow.Click += new Resco.UIElements.UIMouseEventHandler(this.Panel_Click);
            this.btnFactory.BackColor = System.Drawing.Color.Black;
            this.btnFactory.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactory.ForeColor = System.Drawing.Color.White;
            this.btnFactory.Image = wfImageManager.GetImage("Menu.Store.Factory");
            this.btnFactory.ImageAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnFactory.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 236, 72);
            this.btnFactory.Name = "btnFactory";
            this.btnFactory.Padding = new Resco.UIElements.Thickness(5, 0, 0, 0);
            this.btnFactory.RoundedCornerRadius = 10;
            this.btnFactory.TabIndex = 2;
            this.btnFactory.Text = "       ЦЕХ\r\nПЕРЕРОБКИ";
            this.btnFactory.TextAlignment = Resco.Drawing.Alignment.Center;
            this.btnFactory.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnFactory.Click += new Resco.UIElements.UIMouseEventHandler(this.Panel_Click);
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btnBack_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfAcceptStoreForm2";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnMedium;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnLow;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnFactory;
    }
}
