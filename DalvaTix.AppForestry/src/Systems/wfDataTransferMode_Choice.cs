/*
 * Lets the user choose how to receive data for a label: over GSM through wfExchange.DoExchange, or
 * by scanning a 2D code through wfScannerManager.GetData. The constructor stores the label id, and
 * each choice handler records its outcome in Result, plus scanned objects in Data2D, before
 * closing through btnClose_Click. The caller reads Result and Data2D after the form closes; the
 * back button closes without touching either, so Result stays -1 and Data2D stays null.
 */
namespace DalvaTix.AppForestry.Systems
{
    #region Using

    using System.Data;
    using System.Drawing;

    using System.Windows.Forms;

    using Resco.Controls.MessageBox;
    using Resco.Controls;
    using Resco.SmartGrid;
    using Resco.SmartGrid.Bands;
    using Resco.SmartGrid.UIStyles;
    using Resco.SmartGrid.Sorting;
    using Resco.SmartGrid.Providers;

    using Microsoft.WindowsMobile.Status;
    using Resco.UIElements;

    using DalvaTix.AppForestry.Systems.Scanner;
    using DalvaTix.AppForestry.DataObjects;
    using DalvaTix.AppForestry.Exchange;
    using DalvaTix.AppForestry.wfResco;


    #region using static
    #endregion using

    #endregion Using

    #region enum

    #endregion enum

    /// <summary>
    /// Класс
    /// </summary>
    public class wfDataTransferMode_Choice : wfBaseForm
    {
        /// <summary>
        /// Label id handed to the exchange; -1 only until the constructor sets it.
        /// </summary>
        private long request_label = -1;
        /// <summary>
        /// Outcome read by the caller after the form closes: 0 exchange succeeded, 1 scanned data
        /// is in Data2D, -1 nothing received or the form was closed with the back button.
        /// </summary>
        public int Result = -1;
        /// <summary>
        /// Filled only by the 2D button; it stays null after the GSM path or the back button, so
        /// callers read it only when Result is 1.
        /// </summary>
        public wfDataObject[] Data2D = null;

        #region vForm

        /// <summary>
        /// Основной конструктор формы
        /// </summary>
        public wfDataTransferMode_Choice(long label_id)
        {
            // Stored before InitializeComponent, though only btnExch_Click reads it, when the GSM
            // button is pressed.
            this.request_label = label_id;
            InitializeComponent();
        }


        /// <summary>
        /// Shared exit path: wired to the back button and also called directly by both choice
        /// handlers after they set Result.
        /// </summary>
        private void btnClose_Click(object sender, UIMouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A failed exchange keeps Result at -1 and tells the user to scan the 2D code instead; the
        /// form closes either way.
        /// </summary>
        private void btnExch_Click(object sender, UIMouseEventArgs e)
        {
            // Only the boolean from DoExchange decides the outcome; if it throws, the exception
            // leaves this handler before Result is set or the form is closed.
            if (wfExchange.DoExchange(this.request_label))
                this.Result = 0;
            else
            {
                this.Result = -1;
                MessageBoxEx.Show("Неможливо завантажити данi.\n\nВiдсутнiй GSM зв'язок.\n\nДля завантаження даних вiдскануйте 2D код.", "GSM ЗВ'ЯЗОК");
            }
            // Called directly with null arguments, which is fine because the handler ignores them.
            this.btnClose_Click(null, null);

        }

        /// <summary>
        /// Result is 1 only when the scanner returned at least one object; a null or empty array
        /// gives -1, while Data2D keeps whatever was returned.
        /// </summary>
        private void pnl2D_Click(object sender, UIMouseEventArgs e)
        {
            // Each press replaces Data2D with whatever GetData returns, including null.
            this.Data2D = wfScannerManager.GetData();
            if (this.Data2D != null && this.Data2D.Length > 0)
                this.Result = 1;
            else
                this.Result = -1;
            this.btnClose_Click(null, null);
        }



        #endregion vevents

        #region vdispose
        #region Windows Form Designer generated code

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
            base.Dispose(disposing);
        }
        #endregion Windows Form Designer generated code
        #endregion vdispose

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private UIGridPanel uiGridPanel1;
        private wfUIButton btnClose;
        private wfUIButton btnExch;
        private wfUIButton btn2D;

        /// <summary>
        /// Each button gets its own Click handler here, with btn2D wired to pnl2D_Click; button
        /// images are fetched from wfImageManager by key while the form is being built.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnExch = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btn2D = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnClose = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnClose);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ПРИЙМАННЯ ДАНИХ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10);
            this.uiGridPanel1.Children.Add(this.btnExch, 0, 0);
            this.uiGridPanel1.Children.Add(this.btn2D, 0, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnExch
            // 
            this.btnExch.BackColor = System.Drawing.Color.Black;
            this.btnExch.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnExch.ForeColor = System.Drawing.Color.White;
            this.btnExch.Image = wfImageManager.GetImage("Iconic.GSM");
            this.btnExch.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnExch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 94);
            this.btnExch.Name = "btnExch";
            this.btnExch.Padding = new Resco.UIElements.Thickness(0, 0, 5, 0);
            this.btnExch.RoundedCornerRadius = 15;
            this.btnExch.TabIndex = 2;
            this.btnExch.Text = "GSM     \r\nЗВ\'ЯЗКОМ";
            this.btnExch.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnExch.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnExch.Click += new Resco.UIElements.UIMouseEventHandler(this.btnExch_Click);
            // 
            // btn2D
            // 
            this.btn2D.BackColor = System.Drawing.Color.Black;
            this.btn2D.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btn2D.ForeColor = System.Drawing.Color.White;
            this.btn2D.Image = wfImageManager.GetImage("Iconic.2Dcode");
            this.btn2D.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btn2D.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 94);
            this.btn2D.Name = "btn2D";
            this.btn2D.Padding = new Resco.UIElements.Thickness(5, 0, 0, 0);
            this.btn2D.RoundedCornerRadius = 15;
            this.btn2D.TabIndex = 3;
            this.btn2D.Text = "2D - КОДОМ\r\n(двовимiрним\r\nкодом)";
            this.btn2D.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btn2D.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btn2D.Click += new Resco.UIElements.UIMouseEventHandler(this.pnl2D_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Black;
            this.btnClose.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnClose.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 2;
            this.btnClose.Click += new Resco.UIElements.UIMouseEventHandler(this.btnClose_Click);
            // 
            // wfDataTransferMode_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfDataTransferMode_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code




    }
}
