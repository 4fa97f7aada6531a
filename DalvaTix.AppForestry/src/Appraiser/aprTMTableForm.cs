/*
 * Shows the tag entries of one tree-marking record in a grid and lets the user add, edit or delete
 * them through aprTMLineForm dialogs. Every change goes through theDoc.labels, and MyRefresh
 * rebinds the grid to a freshly sorted copy of that array and updates the count label. All buttons
 * share one click handler that dispatches on the button's Name. Tapping the tag header flips the
 * sort order; tapping any other header toggles that column's auto-size mode.
 */
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Appraiser
{	
	public class aprTMTableForm : System.Windows.Forms.Form
	{
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnMenu;
		private UILabel l_Count;
		private UIElementPanelControl menuPanel;
		private wfUIButton btnDel;
		private wfUIButton btnEdit;
		/// <summary>
		/// Kept as fields, unlike the other four columns, which InitializeComponent creates as
		/// locals; columnD binds diameter and columnR binds height_class, and both start in Fill
		/// mode, so header taps can switch them to None.
		/// </summary>
		private Column columnD;
		private Column columnR;
		private wfUIButton btnAdd;

		/// <summary>
		/// The record being shown; its labels array is the single source for the grid and the
		/// count, and handlers replace it after a delete.
		/// </summary>
		aprTreeMarking theDoc = null;
        /// <summary>
        /// False, the default, lists tags in descending label_id order; true lists them ascending.
        /// </summary>
        bool sorting = false;

        /// <summary>
        /// Rebinds the grid to a new array on every call, so changes made by a dialog or a delete
        /// show up. For example, label_id values 3, 1, 2 appear as 3, 2, 1 by default and as 1, 2,
        /// 3 after one header tap.
        /// </summary>
        private void MyRefresh()
        {
            // OrderBy and OrderByDescending are stable, so entries with the same label_id keep
            // their order from theDoc.labels in either direction; an empty labels array gives an
            // empty grid and a count of 0.
            smartGrid1.DataSource = 
                sorting ? 
                  (  theDoc.labels
                   .OrderBy(a => a.label_id)
                   .ToArray() ) 
                :
                  (  theDoc.labels
                   .OrderByDescending(a => a.label_id)
                   .ToArray() ); 
            // The count is read from theDoc.labels, not from the grid, so it matches the array
            // that was just bound.
            l_Count.Text = theDoc.labels.Length.ToString();
        }	

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;		
        //===============
        public aprTMTableForm(aprTreeMarking doc, bool readOnly)
        {
                // Must be set before MyRefresh runs below, because MyRefresh reads theDoc.labels.
                theDoc = doc;
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                
                // In read-only mode only Cancel stays usable.
                btnAdd.Enabled = btnDel.Enabled = btnEdit.Enabled = btnMenu.Enabled = btnOK.Enabled = !readOnly;
                // Must come after InitializeComponent, because MyRefresh writes to smartGrid1 and
                // l_Count, which only exist once that method has run.
                MyRefresh();
                
        }        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on an explicit Dispose call, not when running
			// from a finalizer; base.Dispose then handles the controls added to the form.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.columnD = new Resco.Controls.SmartGrid.Column();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.columnR = new Resco.Controls.SmartGrid.Column();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnMenu = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.l_Count = new Resco.UIElements.UILabel();
            this.menuPanel = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnEdit = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnAdd = new DalvaTix.AppForestry.wfResco.wfUIButton();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.Controls.SmartGrid.Style labelStyle = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.menuPanel.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Black;
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(240, 16);
            label1.Text = "ПЕРЕГЛЯД / ПРАВКА";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // column1
            // 
            column1.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            column1.DataMember = "line_no";
            column1.HeaderText = "№";
            column1.Name = "column1";
            column1.Width = 20;
            // 
            // column2
            // 
            column2.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            column2.AlternatingStyle = "labelStyle";
            column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            column2.DataMember = "label_id";
            column2.HeaderText = "Бирка";
            column2.MinimumWidth = 55;
            column2.Name = "column2";
            column2.SelectionStyle = "labelStyle";
            column2.Style = "labelStyle";
            column2.Width = 55;
            // 
            // column3
            // 
            column3.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            column3.DataMember = "quality_name";
            column3.HeaderText = "Якicть";
            column3.MinimumWidth = 60;
            column3.Name = "column3";
            column3.Width = 60;
            // 
            // column4
            // 
            column4.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            column4.DataMember = "breed";
            column4.HeaderText = "Порода";
            column4.MinimumWidth = 60;
            column4.Name = "column4";
            column4.Width = 60;
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.btnOK);
            this.uiElementPanelControl1.Children.Add(this.btnMenu);
            this.uiElementPanelControl1.Children.Add(uiLabel1);
            this.uiElementPanelControl1.Children.Add(this.l_Count);
            this.uiElementPanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 227);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 67);
            this.uiElementPanelControl1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0F, 0F, 0F, 0F, 60F, 44F);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 207F, 50F, 0F, 0F, 60F, 44F);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.Black;
            this.btnMenu.BorderColor = System.Drawing.Color.White;
            this.btnMenu.BorderThickness = 2;
            this.btnMenu.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_menu_40x32");
            this.btnMenu.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 111F, 0F, 0F, 0F, 78F, 44F);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.TabIndex = 2;
            this.btnMenu.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.BorderThickness = 1;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 3F, 0F, 0F, 46F, 142F, 19F);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 3;
            uiLabel1.Text = "Загальна к-сть, шт: ";
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.BackColor = System.Drawing.Color.Black;
            this.l_Count.BorderColor = System.Drawing.Color.White;
            this.l_Count.BorderThickness = 1;
            this.l_Count.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Count.ForeColor = System.Drawing.Color.White;
            this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0F, 0F, 7F, 46F, 88F, 19F);
            this.l_Count.Name = "l_Count";
            this.l_Count.TabIndex = 5;
            this.l_Count.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // labelStyle
            // 
            labelStyle.FormatString = "{0:D9}";
            labelStyle.Name = "labelStyle";
            // 
            // columnD
            // 
            this.columnD.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            this.columnD.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnD.DataMember = "diameter";
            this.columnD.HeaderText = "D, см";
            this.columnD.Name = "columnD";
            this.columnD.Width = 40;
            // 
            // smartGrid1
            // 
            this.smartGrid1.Columns.Add(column1);
            this.smartGrid1.Columns.Add(column2);
            this.smartGrid1.Columns.Add(column3);
            this.smartGrid1.Columns.Add(column4);
            this.smartGrid1.Columns.Add(this.columnR);
            this.smartGrid1.Columns.Add(this.columnD);
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.GridLineColor = System.Drawing.Color.Black;
            this.smartGrid1.HeaderBackColor = System.Drawing.Color.White;
            this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.smartGrid1.HeaderForeColor = System.Drawing.Color.Black;
            this.smartGrid1.Location = new System.Drawing.Point(0, 16);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid1.Size = new System.Drawing.Size(240, 213);
            this.smartGrid1.Styles.Add(labelStyle);
            this.smartGrid1.TabIndex = 1;
            this.smartGrid1.Text = "smartGrid1";
            this.smartGrid1.TouchScrolling = true;
            this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
            // 
            // columnR
            // 
            this.columnR.Alignment = Resco.Controls.SmartGrid.Alignment.Near;
            this.columnR.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnR.DataMember = "height_class";
            this.columnR.HeaderText = "Розряд";
            this.columnR.Name = "columnR";
            this.columnR.Width = 52;
            // 
            // menuPanel
            // 
            this.menuPanel.BackColor = System.Drawing.Color.Transparent;
            this.menuPanel.Children.Add(this.btnDel);
            this.menuPanel.Children.Add(this.btnEdit);
            this.menuPanel.Children.Add(this.btnAdd);
            this.menuPanel.Location = new System.Drawing.Point(81, 128);
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Size = new System.Drawing.Size(78, 132);
            this.menuPanel.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Black;
            this.btnDel.BorderColor = System.Drawing.Color.White;
            this.btnDel.BorderThickness = 2;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0F, 0F, 0F, 2F, 78F, 44F);
            this.btnDel.Name = "btnDel";
            this.btnDel.Text = "Видалити";
            this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Black;
            this.btnEdit.BorderColor = System.Drawing.Color.White;
            this.btnEdit.BorderThickness = 2;
            this.btnEdit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Center, 0F, 0F, 0F, 0F, 78F, 44F);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Правка";
            this.btnEdit.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Black;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0F, 0F, 0F, 0F, 78F, 44F);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Додати";
            this.btnAdd.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // aprTMTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.menuPanel);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(label1);
            this.Name = "aprTMTableForm";
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.menuPanel.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        //======================================
        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
                // Dispatch relies on the Name strings set in InitializeComponent, so renaming a
                // button there silently breaks its case.
                switch(((wfUIButton)sender).Name)
                {
                        // A null line is passed, unlike the edit case, which passes the selected
                        // row; the refresh afterwards picks up whatever the dialog left in
                        // theDoc.labels.
                        case ("btnAdd"):
                            // Hidden first, so the overlay is gone when the modal dialog closes
                            // and the grid is shown again.
                            menuPanel.Visible = false;
                            aprTMLineForm aprTMLineF =
                                new aprTMLineForm(theDoc, null);

                            // The dialog result is not checked; MyRefresh runs whether the user
                            // confirmed or cancelled.
                            aprTMLineF.ShowDialog();
                            // Disposed explicitly, because a WinForms form shown with ShowDialog
                            // is not disposed when it closes.
                            aprTMLineF.Dispose();

                            MyRefresh();

                            break;

                        case ("btnCancel"):
                                // Closes with Cancel; unlike OK, this path also removes a record
                                // that has no tags.
                                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                this.Close();
                                // Runs after Close, so a record left with no tags is deleted even
                                // though the form has already been dismissed.
                                if (theDoc.labels.Length == 0)
                                        theDoc.Delete();
                            
                                break;

                        case ("btnDel"):
                            menuPanel.Visible = false;
                                // Both checks are needed: with no active row there is no selected
                                // cell to read.
                                if (smartGrid1.ActiveRowIndex > -1)
                                    if (smartGrid1.SelectedCell.Row.Data is aprTreeMarkingTable)
                                    {
                                        // The cast is safe here because the type test above
                                        // succeeded.
                                        aprTreeMarkingTable doc_line =
                                            (aprTreeMarkingTable)
                                            smartGrid1.SelectedCell.Row.Data;

                                        // The line's own Delete runs before the in-memory filter,
                                        // so the stored entry goes first and the array is updated
                                        // to match.
                                        doc_line.Delete();

                                        // Drops the deleted line from the in-memory array by
                                        // label_id, so any other entry with the same tag number is
                                        // dropped too.
                                        theDoc.labels =
                                           (from l in theDoc.labels
                                            where l.label_id != doc_line.label_id
                                            select l).ToArray();

                                        // Clears the selection before rebinding, because the old
                                        // row index may no longer exist in the shorter list.
                                        smartGrid1.ActiveRowIndex = -1;
                                        // Rebinds to the shortened array, so the count drops by
                                        // the number of entries removed, for example from 5 to 4
                                        // when one entry has that label_id.
                                        MyRefresh();        
                                    }
                                break;

                    case ("btnEdit"):
                            menuPanel.Visible = false;
                            // Same guard as in the delete case: the selected cell is read only
                            // when a row is active.
                            if (smartGrid1.ActiveRowIndex > -1)
                                if (smartGrid1.SelectedCell.Row.Data is aprTreeMarkingTable)
                                {
                                    // The selected row's object is handed to the dialog, so any
                                    // changes the dialog makes apply to that entry.
                                    aprTMLineForm docLine =
                                        new aprTMLineForm(
                                        theDoc,
                                        (aprTreeMarkingTable)
                                        smartGrid1.SelectedCell.Row.Data);

                                    docLine.ShowDialog();
                                    docLine.Dispose();

                                    // Re-sorts after editing, so an entry whose label_id changed
                                    // moves to its new position in the current sort order.
                                    MyRefresh();

                                }
                            break;

                        case ("btnMenu"):
                            // The add/edit/delete panel is a hidden overlay that this button shows
                            // and hides; each action button hides it again before it runs.
                            menuPanel.Visible = !menuPanel.Visible;
                            break;
 
                        // OK keeps the record even when it has no tags; only the Cancel case
                        // deletes an empty record.
                        case ("btnOK"):
                                // Setting DialogResult lets the caller of ShowDialog tell OK apart
                                // from Cancel.
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.Close();
                                break;
                }
        }

        /// <summary>
        /// Wired to smartGrid1.HeaderClick in InitializeComponent; the clicked cell identifies
        /// which column's header was tapped.
        /// </summary>
        private void smartGrid1_HeaderClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
        {
            // The branch below tests the column's DataMember rather than its Name, so it follows
            // the bound field.
            Resco.Controls.SmartGrid.Column column = e.Cell.Column;

            // Only the tag column changes the sort; its labelStyle displays values zero-padded to
            // nine digits, so 42 shows as 000000042.
            if (column.DataMember == "label_id")
            {
                // sorting starts false, so the first tap switches to ascending, the second back to
                // descending, and so on.
                sorting = !sorting;
                // Only the order changes here; the entries and the count stay the same.
                MyRefresh();
            }
            else
            {
                // Other headers switch between Fill and None, letting the user stop a column from
                // stretching.
                if (column.AutoSizeColumnMode == 
                    Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill)
                    column.AutoSizeColumnMode 
                        = Resco.Controls.SmartGrid.AutoSizeColumnMode.None;
                else
                    column.AutoSizeColumnMode 
                        = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            }
        }
    }
}
