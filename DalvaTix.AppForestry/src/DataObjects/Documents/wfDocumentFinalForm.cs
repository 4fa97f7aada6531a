/*
 * The last step of a document: shows what was entered and posts it. Posting saves the document
 * with its registers and queues it for exchange, writes its XML backup and a copy of the database
 * to the SD card, then asks how many copies to print.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Most of the behaviour sits in btn_Click, which serves both buttons; Dispose and
    /// InitializeComponent follow the usual WinForms designer pattern.
    /// </summary>
    public class wfDocumentFinalForm : wfBaseForm
    {
        private readonly wfOperation _theDoc;
        private Resco.UIElements.UILabel uiInfo;
        private wfResco.wfUIButton btnPost;
        private wfResco.wfUIButton btnBack;
        private System.ComponentModel.IContainer components = null;

        public wfDocumentFinalForm(wfOperation doc)
        {
            _theDoc = doc;
            InitializeComponent();
            // The prompt shows the document number and its date in day.month.year form; the date
            // is fixed when the form is built and is not refreshed later.
            uiInfo.Text = string.Format("Документ № {0}\nвiд {1:dd.MM.yyyy}\n\nПровести документ?", doc.docnum, doc.docdate);
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // The back button closes with Cancel and nothing is saved, so the caller can tell
            // leaving from posting by DialogResult alone.
            if (sender == btnBack)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            // Pending window messages are processed before Save(true) begins, which may take a
            // while.
            Application.DoEvents();
            // A refused posting is told and the document stays open, as the journals' posting does.
            try { _theDoc.Save(true); }
            catch (Exception ex)
            {
                // GetBaseException gives the innermost exception, so the user sees the root error
                // rather than a wrapper's message.
                MessageBoxEx.Show(string.Format("Не вдалося провести документ № {0}.\n", _theDoc.docnum) + ex.GetBaseException().Message);
                return;
            }
            // An empty document that its Save deleted is not posted: nothing is backed up or printed.
            if (!_theDoc.closed)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            // The backups are kept on the SD card; without a card the posting still stands.
            try { wfBackupManager.WriteXML(_theDoc); }
            catch (Exception ex) { wfErrLog.Write(ex, "WriteXML"); }
            try { wfBackupManager.BackupDB(); }
            catch (Exception ex) { wfErrLog.Write(ex, "BackupDB"); }

            // AskPrintCount is followed by a read of print_count, and printing runs only when that
            // count is above zero.
            wfPrinterManager.AskPrintCount(_theDoc);
            if (_theDoc.print_count > 0)
                try { _theDoc.Print(); }
                catch (Exception ex) { MessageBoxEx.Show(string.Format("Не вдалося роздрукувати документ № {0}.\n", _theDoc.docnum) + ex.GetBaseException().Message); }
            // OK is reached even when printing failed, because by then the document is already
            // posted and backed up.
            DialogResult = DialogResult.OK;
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
        /// btnBack sits on uiMainPanelControl, while the prompt and the post button sit on uiPanel;
        /// both buttons route Click to btn_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiInfo = new Resco.UIElements.UILabel();
            this.btnPost = new wfResco.wfUIButton();
            this.btnBack = new wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            this.uiCaption.Text = "ПРОВЕДЕННЯ";
            this.uiPanel.Children.Add(this.uiInfo);
            this.uiPanel.Children.Add(this.btnPost);
            this.uiInfo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiInfo.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 5, 5, 5, 0, 230, 120);
            this.uiInfo.Name = "uiInfo";
            this.uiInfo.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnPost.BackColor = System.Drawing.Color.Black;
            this.btnPost.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnPost.ForeColor = System.Drawing.Color.White;
            this.btnPost.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 5, 0, 5, 10, 230, 60);
            this.btnPost.Name = "btnPost";
            this.btnPost.RoundedCornerRadius = 10;
            this.btnPost.Text = "ПРОВЕСТИ";
            this.btnPost.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfDocumentFinalForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
