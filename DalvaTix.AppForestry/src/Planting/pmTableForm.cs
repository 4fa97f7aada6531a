/*
 * Shows the label lines of a pmTreeMarking document in a grid, highest label number first, and
 * lets the user add lines by scanning or typing a label number, or delete or edit the selected
 * line. Scanned and typed numbers both go through ProcessLabel. It selects an existing line, or
 * builds a new one from the newest stored copy of that label, running an exchange first if the
 * user agrees. Each change is written with Save or Delete and then replaces theDoc.nomenclature.
 * Refresh then rebinds the grid and the count.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using System.Linq;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.Planting
{
    public class pmTableForm : Form
    {
        /// <summary>
        /// The document whose nomenclature array this form both displays and replaces; it is also
        /// handed to pmLineForm during edit.
        /// </summary>
        private pmTreeMarking theDoc = null;

        public pmTableForm(pmTreeMarking doc, bool readOnly)
        {
            theDoc = doc;
            InitializeComponent();
            // Read-only hides the label entry and the menu button, so Activated never subscribes
            // to the scanner, and the delete and edit panel can never be opened.
            if (readOnly)
            {
                l_Title.Text = "ПЕРЕГЛЯД";
                label1.Visible = tb_Label.Visible = false;
                // The designer puts the grid at y=63 with height 160; moving it to y=23 with
                // height 200 keeps the same bottom edge (223) and fills the space of the hidden
                // label row.
                smartGrid1.Location = new System.Drawing.Point(3, 23);
                smartGrid1.Size = new System.Drawing.Size(234, 200);
                btnMenu.Visible = false;
            }
            else
            {
                // Accounting hides the label entry but keeps the menu. ChangeParams keeps the
                // designer layout. Any other type keeps that layout with no title set.
                switch (doc.type)
                {
                    case pmMarkingType.Accounting:
                        l_Title.Text = "ПЕРЕГЛЯД / ПРАВКА";
                        label1.Visible = tb_Label.Visible = false;
                        smartGrid1.Location = new System.Drawing.Point(3, 23);
                        smartGrid1.Size = new System.Drawing.Size(234, 200);
                        break;

                    case pmMarkingType.ChangeParams:
                        l_Title.Text = "СКАНУВАННЯ / ПРАВКА";
                        break;
                }
            }
            Refresh();
        }

        public override void Refresh()
        {
            // Ordering yields the same object references as nomenclature, so grid row Data can be
            // matched with ReferenceEquals in ProcessLabel.
            smartGrid1.DataSource = theDoc.nomenclature.OrderByDescending(n => n.label_id).ToArray();
            l_Count.Text = theDoc.nomenclature.Length.ToString();
            base.Refresh();
        }

        public void BarcodeEventHandler()
        {
            // The barcode is shown in the text box and the device vibrates even when the text is
            // not a valid int; in that case int.Parse throws and the handler returns without
            // adding anything.
            tb_Label.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            int new_number = 0;
            try
            {
                new_number = int.Parse(tb_Label.Text);
            }
            catch { return; }
            ProcessLabel(new_number);
            // Moving focus off the text box means its next GotFocus selects all text, so the next
            // typed number replaces the old one.
            btnMenu.Focus();
        }

        private void ProcessLabel(int new_number)
        {
            // A label already in the document is only selected, never added twice; btnDel relies
            // on this when it removes by label_id.
            pmTreeMarkingNomenclature theLabel = theDoc.nomenclature.Where(n => n.label_id == new_number).FirstOrDefault();
            if (theLabel == null)
            {
                //пробуем найти эту бирку в БД
                pmTreeMarkingNomenclature[] baseDBLabels = wfSqlManager.DataStore.Select<pmTreeMarkingNomenclature>("label_id", new_number);
                // If several stored lines carry this label, the one whose parent document has the
                // latest docdate supplies breed, height and age.
                pmTreeMarkingNomenclature baseDBLabel = baseDBLabels.OrderByDescending(n => n.parent.docdate).FirstOrDefault();
                if (baseDBLabel == null)
                {
                    //показываем диалог "загрузить данные?"
                    if (MessageBoxEx.ShowYesCancel("В базi даних КПК вiдсутнi облiковi данi.\n\nЗавантажити через GSM зв'язок?", true, "Так", "Нi"))
                    {
                        wfExchange.DoExchange();
                        // The query is repeated once after the exchange. If it still finds
                        // nothing, the message pads the number to nine digits, e.g. 1234 becomes
                        // 000001234.
                        baseDBLabels = wfSqlManager.DataStore.Select<pmTreeMarkingNomenclature>("label_id", new_number);
                        baseDBLabel = baseDBLabels.OrderByDescending(n => n.parent.docdate).FirstOrDefault();
                        if (baseDBLabel == null)
                        {
                            MessageBoxEx.Show("Бирку за № " + new_number.ToString("D9") + " не знайдено в базi даних КПК.");
                            return;
                        }
                    }
                    else
                        return;
                }

                pmTreeMarkingNomenclature newLabel = new pmTreeMarkingNomenclature();
                newLabel.parent_id = theDoc.id;
                newLabel.line_no = (theDoc.nomenclature.Length > 0 ? theDoc.nomenclature.Max(n => n.line_no) : 0) + 1;
                newLabel.label_id = new_number;
                newLabel.breed_id = baseDBLabel.breed_id;
                newLabel.height = baseDBLabel.height;
                newLabel.age = baseDBLabel.age;
                theLabel = newLabel;
                theLabel.Save();
                var list = theDoc.nomenclature.ToList();
                list.Add(theLabel);
                theDoc.nomenclature = list.ToArray();
            }
            // Rebinding must happen before the row search so the new line has a grid row to find.
            Refresh();
            // The row whose Data is the same object as theLabel becomes active; if none matches,
            // the selection is left as Refresh left it.
            for (int i = 0; i < smartGrid1.Rows.Count; i++)
            {
                if (object.ReferenceEquals(smartGrid1.Rows[i].Data, theLabel))
                {
                    smartGrid1.ActiveRowIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Subscribes on every activation and unsubscribes on deactivation, so only the active form
        /// receives barcodes; the new delegate in Deactivate removes the earlier one because
        /// delegates compare by target and method.
        /// </summary>
        private void pmTableForm_Activated(object sender, EventArgs e)
        {
            if (tb_Label.Visible)
            {
                wfScannerManager.Init();
                wfScannerManager.OnGotBarcodeEvent += new Action(BarcodeEventHandler);
            }
        }

        private void pmTableForm_Deactivate(object sender, EventArgs e)
        {
            if (tb_Label.Visible)
                wfScannerManager.OnGotBarcodeEvent -= new Action(BarcodeEventHandler);
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            Row theRow;
            // All five buttons share this handler and are told apart by Name.
            switch (((wfResco.wfUIButton)sender).Name)
            {
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;

                case "btnDel":
                    // ActiveRowIndex is -1 when nothing is selected; header rows and rows holding
                    // other data are ignored.
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        theRow = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
                        if (!theRow.IsHeader && theRow.Data is pmTreeMarkingNomenclature)
                        {
                            pmTreeMarkingNomenclature doc_line = (pmTreeMarkingNomenclature)theRow.Data;
                            doc_line.Delete();
                            // The line is deleted from the store first, then filtered out of the
                            // array; the selection is cleared before rebinding so it does not
                            // point at a stale row.
                            theDoc.nomenclature = theDoc.nomenclature.Where(n => n.label_id != doc_line.label_id).ToArray();
                            smartGrid1.ActiveRowIndex = -1;
                            Refresh();
                        }
                    }
                    pnlMenu.Visible = false;
                    break;

                case "btnEdit":
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        theRow = smartGrid1.Rows[smartGrid1.ActiveRowIndex];
                        if (!theRow.IsHeader && theRow.Data is pmTreeMarkingNomenclature)
                        {
                            pmTreeMarkingNomenclature theLine = (pmTreeMarkingNomenclature)theRow.Data;
                            pmLineForm lineForm = new pmLineForm(theDoc, theLine);
                            lineForm.ShowDialog();
                            // The line is saved after the dialog closes whatever its result, so
                            // changes the line form made to the object are persisted.
                            theLine.Save();
                            Refresh();
                        }
                    }
                    pnlMenu.Visible = false;
                    break;

                case "btnMenu":
                    pnlMenu.Visible = !pnlMenu.Visible;
                    break;

                case "btnOK":
                    DialogResult = DialogResult.OK;
                    Close();
                    break;

                default:
                    break;
            }
        }

        private void tb_Label_GotFocus(object sender, EventArgs e)
        {
            tb_Label.SelectionStart = 0;
            tb_Label.SelectionLength = tb_Label.Text.Length;
        }

        /// <summary>
        /// KeyDown decides whether the key is acceptable and KeyPress, which follows it, suppresses
        /// the character when this flag is set.
        /// </summary>
        private bool nonNumberEntered = false;
        private void tb_Label_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            // Enter runs the same parse and lookup as a scan; a non-numeric entry is ignored.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                int new_number = 0;
                try
                {
                    new_number = int.Parse(tb_Label.Text);
                }
                catch { return; }
                ProcessLabel(new_number);
                btnMenu.Focus();
            }
            else
            {
                // Keys outside the top-row and numpad digit ranges are rejected, except Backspace;
                // a top-row digit with Shift is also rejected.
                if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
                {
                    if (e.KeyCode != Keys.Back) nonNumberEntered = true;
                }
                else
                    nonNumberEntered = (e.Modifiers & Keys.Shift) > 0;
            }
        }

        private void tb_Label_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = nonNumberEntered;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind by name to line_no, str_number, height, breed and age of each line.
        /// </summary>
        private void InitializeComponent()
        {
            l_Title = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            tb_Label = new System.Windows.Forms.TextBox();
            smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            column1 = new Resco.Controls.SmartGrid.Column();
            column2 = new Resco.Controls.SmartGrid.Column();
            column3 = new Resco.Controls.SmartGrid.Column();
            column4 = new Resco.Controls.SmartGrid.Column();
            column5 = new Resco.Controls.SmartGrid.Column();
            uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            btnMenu = new DalvaTix.AppForestry.wfResco.wfUIButton();
            uiLabel1 = new Resco.UIElements.UILabel();
            l_Count = new Resco.UIElements.UILabel();
            pnlMenu = new Resco.UIElements.Controls.UIElementPanelControl();
            btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            btnEdit = new DalvaTix.AppForestry.wfResco.wfUIButton();
            uiElementPanelControl1.SuspendElementLayout();
            pnlMenu.SuspendElementLayout();
            SuspendLayout();
            // 
            // l_Title
            // 
            l_Title.BackColor = System.Drawing.Color.Black;
            l_Title.Dock = System.Windows.Forms.DockStyle.Top;
            l_Title.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            l_Title.ForeColor = System.Drawing.Color.White;
            l_Title.Location = new System.Drawing.Point(0, 0);
            l_Title.Name = "l_Title";
            l_Title.Size = new System.Drawing.Size(240, 20);
            l_Title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(18, 31);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 20);
            label1.Text = "Бирка";
            // 
            // tb_Label
            // 
            tb_Label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Label.BackColor = System.Drawing.Color.Black;
            tb_Label.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            tb_Label.ForeColor = System.Drawing.Color.White;
            tb_Label.Location = new System.Drawing.Point(82, 25);
            tb_Label.Name = "tb_Label";
            tb_Label.Size = new System.Drawing.Size(140, 32);
            tb_Label.TabIndex = 2;
            tb_Label.GotFocus += new System.EventHandler(tb_Label_GotFocus);
            tb_Label.KeyDown += new System.Windows.Forms.KeyEventHandler(tb_Label_KeyDown);
            tb_Label.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_Label_KeyPress);
            // 
            // smartGrid1
            // 
            smartGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            smartGrid1.Columns.Add(column1);
            smartGrid1.Columns.Add(column2);
            smartGrid1.Columns.Add(column3);
            smartGrid1.Columns.Add(column4);
            smartGrid1.Columns.Add(column5);
            smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            smartGrid1.FullRowSelect = true;
            smartGrid1.HeaderBackColor = System.Drawing.Color.White;
            smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            smartGrid1.Location = new System.Drawing.Point(3, 63);
            smartGrid1.Name = "smartGrid1";
            smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            smartGrid1.SelectionForeColor = System.Drawing.Color.White;
            smartGrid1.Size = new System.Drawing.Size(234, 160);
            smartGrid1.TabIndex = 3;
            smartGrid1.Text = "smartGrid1";
            // 
            // column1
            // 
            column1.Alignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            column1.DataMember = "line_no";
            column1.HeaderText = "№";
            column1.Name = "column1";
            column1.Width = 20;
            // 
            // column2
            // 
            column2.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column2.DataMember = "str_number";
            column2.HeaderText = "Бирка";
            column2.Name = "column2";
            column2.Width = 77;
            // 
            // column3
            // 
            column3.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column3.DataMember = "height";
            column3.HeaderText = "Висота";
            column3.Name = "column3";
            column3.Width = 53;
            // 
            // column4
            // 
            column4.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column4.DataMember = "breed";
            column4.HeaderText = "Порода";
            column4.Name = "column4";
            column4.Width = 56;
            // 
            // column5
            // 
            column5.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column5.DataMember = "age";
            column5.HeaderText = "Вiк";
            column5.Name = "column5";
            column5.Width = 26;
            // 
            // uiElementPanelControl1
            // 
            uiElementPanelControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            uiElementPanelControl1.Children.Add(btnCancel);
            uiElementPanelControl1.Children.Add(btnOK);
            uiElementPanelControl1.Children.Add(btnMenu);
            uiElementPanelControl1.Children.Add(uiLabel1);
            uiElementPanelControl1.Children.Add(l_Count);
            uiElementPanelControl1.Location = new System.Drawing.Point(0, 227);
            uiElementPanelControl1.Name = "uiElementPanelControl1";
            uiElementPanelControl1.Size = new System.Drawing.Size(240, 67);
            uiElementPanelControl1.TabIndex = 4;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Black;
            btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            btnCancel.Name = "btnCancel";
            btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.Black;
            btnOK.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            btnOK.ForeColor = System.Drawing.Color.White;
            btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 208, 68, 0, 0, 89, 40);
            btnOK.Name = "btnOK";
            btnOK.TabIndex = 1;
            btnOK.Text = "Провести\r\nта закрити";
            btnOK.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnMenu
            // 
            btnMenu.BackColor = System.Drawing.Color.Black;
            btnMenu.BorderColor = System.Drawing.Color.White;
            btnMenu.Image = wfImageManager.GetImage("Iconic.White.arrow_menu_40x32");
            btnMenu.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 66, 66, 0, 0, 80, 40);
            btnMenu.Name = "btnMenu";
            btnMenu.TabIndex = 2;
            btnMenu.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.BorderThickness = 1;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 47, 155, 20);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 3;
            uiLabel1.Text = "Загальна кiлькiсть";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Count
            // 
            l_Count.AutoSize = false;
            l_Count.BackColor = System.Drawing.Color.Black;
            l_Count.BorderThickness = 1;
            l_Count.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            l_Count.ForeColor = System.Drawing.Color.White;
            l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 47, 85, 20);
            l_Count.Name = "l_Count";
            l_Count.TabIndex = 4;
            l_Count.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // pnlMenu
            // 
            pnlMenu.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            pnlMenu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlMenu.Children.Add(btnDel);
            pnlMenu.Children.Add(btnEdit);
            pnlMenu.Location = new System.Drawing.Point(66, 175);
            pnlMenu.Name = "pnlMenu";
            pnlMenu.Size = new System.Drawing.Size(80, 80);
            pnlMenu.TabIndex = 5;
            pnlMenu.Visible = false;
            // 
            // btnDel
            // 
            btnDel.BackColor = System.Drawing.Color.Black;
            btnDel.BorderColor = System.Drawing.Color.White;
            btnDel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            btnDel.ForeColor = System.Drawing.Color.White;
            btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 90, 0, 0, 2, 80, 40);
            btnDel.Name = "btnDel";
            btnDel.Text = "Видалити";
            btnDel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnEdit
            // 
            btnEdit.BackColor = System.Drawing.Color.Black;
            btnEdit.BorderColor = System.Drawing.Color.White;
            btnEdit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            btnEdit.ForeColor = System.Drawing.Color.White;
            btnEdit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 104, 0, 0, 42, 80, 40);
            btnEdit.Name = "btnEdit";
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Правка";
            btnEdit.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // pmTableForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(240, 294);
            Controls.Add(pnlMenu);
            Controls.Add(uiElementPanelControl1);
            Controls.Add(l_Title);
            Controls.Add(smartGrid1);
            Controls.Add(label1);
            Controls.Add(tb_Label);
            Name = "pmTableForm";
            Deactivate += new System.EventHandler(pmTableForm_Deactivate);
            Activated += new System.EventHandler(pmTableForm_Activated);
            uiElementPanelControl1.ResumeElementLayout(false);
            pnlMenu.ResumeElementLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label l_Title;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_Label;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
        private Resco.Controls.SmartGrid.Column column1;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Column column3;
        private Resco.Controls.SmartGrid.Column column4;
        private Resco.Controls.SmartGrid.Column column5;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnMenu;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel l_Count;
        private Resco.UIElements.Controls.UIElementPanelControl pnlMenu;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnDel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnEdit;
    }
}
