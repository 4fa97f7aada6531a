/*
 * Shows a register menu: five buttons in a one-column grid and a back button, all wired to one
 * click handler that tells them apart by Name and opens modal forms. The journal button runs a
 * chooser and then a journal list. The specifications button runs a loop over wizard steps: pick a
 * document kind, then a felling ticket or a store (or load all open documents), then show a
 * document list or merged assortment lines. The waybill and label buttons each open a single form.
 * Data comes from wfSqlManager.DataStore, filtered by wfSystem.mySubDivision, the chosen store or
 * the chosen ticket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Drawing;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    /// <summary>
    /// Builds on wfBaseForm, which supplies uiMainPanelControl, uiCaption and uiPanel;
    /// InitializeComponent fills them but does not declare them.
    /// </summary>
    public class wfJournalMenu : wfBaseForm
    {
        /// <summary>
        /// Added to uiMainPanelControl rather than to the grid, so it keeps its fixed 80x40
        /// bottom-left place and takes no grid row.
        /// </summary>
        private wfUIButton btnCancel;
        /// <summary>
        /// One fill-weight column and five rows of equal weight 100, so each of the five menu
        /// buttons gets a fifth of the height, in rows 0 to 4.
        /// </summary>
        private UIGridPanel uiGridPanel1;
        private wfUIButton btnJournal;
        private wfUIButton btnDoc;
        private wfUIButton btnTTN;
        private wfUIButton btnLabel;
        private wfUIButton btnOther;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when there is one and then lets the base form release
        /// its own elements.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnJournal = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnDoc = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnTTN = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLabel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOther = new DalvaTix.AppForestry.wfResco.wfUIButton();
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
            this.uiCaption.Text = "РЕЄСТРИ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 80, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Головне\r\nМеню";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10, 2, 10, 2);
            this.uiGridPanel1.Children.Add(this.btnJournal, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnDoc, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnTTN, 0, 2);
            this.uiGridPanel1.Children.Add(this.btnLabel, 0, 3);
            this.uiGridPanel1.Children.Add(this.btnOther, 0, 4);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.FillWeight));
            // 
            // btnJournal
            // 
            this.btnJournal.BackColor = System.Drawing.Color.Black;
            this.btnJournal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnJournal.ForeColor = System.Drawing.Color.White;
            this.btnJournal.Image = wfImageManager.GetImage("Menu.Journal");
            this.btnJournal.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnJournal.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 220, 41);
            this.btnJournal.Name = "btnJournal";
            this.btnJournal.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnJournal.RoundedCornerRadius = 10;
            this.btnJournal.TabIndex = 5;
            this.btnJournal.Text = "ЩОДЕННИКИ";
            this.btnJournal.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnJournal.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnJournal.TextPadding = new Resco.UIElements.Thickness(20, 0, 0, 0);
            this.btnJournal.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDoc
            // 
            this.btnDoc.BackColor = System.Drawing.Color.Black;
            this.btnDoc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnDoc.ForeColor = System.Drawing.Color.White;
            this.btnDoc.Image = wfImageManager.GetImage("Menu.Specification");
            this.btnDoc.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnDoc.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 220, 41);
            this.btnDoc.Name = "btnDoc";
            this.btnDoc.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnDoc.RoundedCornerRadius = 10;
            this.btnDoc.TabIndex = 1;
            this.btnDoc.Text = "СПЕЦИФІКАЦЇЇ";
            this.btnDoc.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnDoc.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnDoc.TextPadding = new Resco.UIElements.Thickness(0, 0, 10, 0);
            this.btnDoc.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnTTN
            // 
            this.btnTTN.BackColor = System.Drawing.Color.Black;
            this.btnTTN.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnTTN.ForeColor = System.Drawing.Color.White;
            this.btnTTN.Image = wfImageManager.GetImage("Menu.TTN");
            this.btnTTN.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnTTN.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 220, 41);
            this.btnTTN.Name = "btnTTN";
            this.btnTTN.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnTTN.RoundedCornerRadius = 10;
            this.btnTTN.TabIndex = 2;
            this.btnTTN.Text = "TTH лiс";
            this.btnTTN.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnTTN.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnTTN.TextPadding = new Resco.UIElements.Thickness(50, 0, 0, 0);
            this.btnTTN.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLabel
            // 
            this.btnLabel.BackColor = System.Drawing.Color.Black;
            this.btnLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnLabel.ForeColor = System.Drawing.Color.White;
            this.btnLabel.Image = wfImageManager.GetImage("Menu.Label");
            this.btnLabel.ImageAlignment = Resco.Drawing.Alignment.Right;
            this.btnLabel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 220, 41);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Padding = new Resco.UIElements.Thickness(10, 0, 0, 0);
            this.btnLabel.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnLabel.RoundedCornerRadius = 10;
            this.btnLabel.TabIndex = 3;
            this.btnLabel.Text = "БИРКИ";
            this.btnLabel.TextAlignment = Resco.Drawing.Alignment.Left;
            this.btnLabel.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnLabel.TextPadding = new Resco.UIElements.Thickness(0, 0, 30, 0);
            this.btnLabel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOther
            // 
            this.btnOther.BackColor = System.Drawing.Color.Black;
            this.btnOther.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOther.ForeColor = System.Drawing.Color.White;
            this.btnOther.Image = wfImageManager.GetImage("Menu.Something");
            this.btnOther.ImageAlignment = Resco.Drawing.Alignment.Left;
            this.btnOther.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 220, 41);
            this.btnOther.Name = "btnOther";
            this.btnOther.PressedBackground.BackColor = System.Drawing.Color.DarkGray;
            this.btnOther.RoundedCornerRadius = 10;
            this.btnOther.TabIndex = 4;
            this.btnOther.Text = "IНШЕ";
            this.btnOther.TextAlignment = Resco.Drawing.Alignment.Right;
            this.btnOther.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnOther.TextPadding = new Resco.UIElements.Thickness(60, 0, 0, 0);
            this.btnOther.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfJournalMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfJournalMenu";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Every Click handler is attached inside InitializeComponent, so no button responds until
        /// it has run.
        /// </summary>
        public wfJournalMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All buttons share this handler and are told apart by their Name, so renaming a button in
        /// the designer silently disables its case.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            // The cast assumes the sender is a wfUIButton, which holds for every subscriber
            // attached in InitializeComponent; any other sender would throw InvalidCastException.
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    // Cancel is returned so the caller knows the user went back to the main menu.
                    DialogResult = DialogResult.Cancel;
                    Close();
                    // Only this case sets DialogResult and closes; every other case returns with
                    // the menu still open once its forms close.
                    return;

                case "btnJournal":
                    // CancelText is set to this menu's own caption, and the same pair is used for
                    // the specification chooser in step 1.
                    wfOperation_Choice f5 = new wfOperation_Choice();
                    f5.Caption = "ЩОДЕННИКИ";
                    f5.CancelText = "РЕЄСТРИ";
                    // A chooser closed with OK but no selection opens nothing and returns to this
                    // menu.
                    if ((f5.ShowDialog() == DialogResult.OK) && (f5.Result != null))
                    {
                        // Lets the chooser finish repainting away before the journal list is
                        // built.
                        Application.DoEvents();
                        // Turns the chosen document class and its kind number into the journal
                        // type that wfListJournal is built for.
                        Type docType = wfJournal.DocType_to_JournalType(f5.Result, f5.type_id);
                        // A null journal type means the selected kind has no journal, and nothing
                        // is opened.
                        if (docType != null)
                        {
                            wfListJournal f7 = new wfListJournal(docType);
                            f7.ShowDialog();
                        }
                    }
                    return;

                case "btnDoc":
                    // type is the current wizard step and starts at 1.
                    int type = 1;
                    // docName carries the step 1 choice into later passes: it picks the branch in
                    // step 2 and titles the list in step 3. It keeps its value while the loop
                    // moves between steps 2 and 3.
                    string docName = "";
                    // docType1 and type_id keep the step 1 chooser result for the store queries in
                    // step 2. type_id starts at -1 until a kind is chosen.
                    Type docType1 = null;
                    int type_id=-1;
                    wfOperation[] docs = new wfOperation[]{};
                    // Starts at Cancel, so step 3 shows nothing unless a step 2 branch has stored
                    // OK or Yes.
                    DialogResult dlgrez = DialogResult.Cancel;
                    // The loop is a three-step wizard: 1 picks the document kind, 2 picks the
                    // ticket, store or open documents, 3 shows the result. Going forward adds one,
                    // backing out subtracts one; leaving step 1 by cancel drops type to 0 and ends
                    // the loop, so the loop only ends through cancel at step 1 or an early return.
                    while ((0 < type)&&(type < 4))
                    {
                        switch (type)
                        {
                            case 1: // визначимо тип документу для переліку 
                                // Unlike the journal chooser, this one is built with the true
                                // argument.
                                wfOperation_Choice f1 = new wfOperation_Choice(true);
                                f1.Caption = "СПЕЦИФІКАЦІЇ";
                                f1.CancelText = "РЕЄСТРИ";
                                if (f1.ShowDialog() == DialogResult.OK)
                                {
                                    // Stored before the class switch, so the store queries in step
                                    // 2 can branch on the class name even after several passes
                                    // back to step 2.
                                    docType1 = f1.Result;
                                    type_id = f1.type_id;
                                    // Choosers are told apart by class name and type_id; an
                                    // unknown class or kind returns from the handler and closes
                                    // the whole wizard, not just this step.
                                    switch (f1.Result.Name)
                                    {
                                        case "wfAccept":
                                            switch ((wfTypeAccept)f1.type_id)
                                            {
                                                // Example: an acceptance of kind CuttingArea gets
                                                // this name, and that name alone sends step 2 to the
                                                // felling ticket chooser. Every other acceptance
                                                // kind is routed to the store chooser.
                                                case wfTypeAccept.CuttingArea: docName = "ПРИЙМАННЯ НА ЛІСОСІЦІ"; break;
                                                case wfTypeAccept.StockRoom: docName = "ПРИЙМАННЯ НА СКЛАДІ"; break;
                                                case wfTypeAccept.Saw: docName = "приймання вiд розкряжування"; break;
                                                case wfTypeAccept.Violator: docName = "приймання вiд порушників"; break;
                                                case wfTypeAccept.Other: docName = "приймання вiд інших"; break;
                                                default: return;
                                            }
                                            break;
                                        case "wfMove":
                                            docName = "ПЕРЕМІЩЕННЯ";
                                            break;
                                        case "wfMoveOut":
                                            docName = "ВИВЕЗЕННЯ";
                                            break;
                                        case "wfSale":
                                            docName = "РЕАЛІЗАЦІЯ";
                                            break;
                                        case "wfInvent":
                                            switch ((wfTypeInvent)f1.type_id)
                                            {
                                                case wfTypeInvent.BalanceInvent: docName = "ЗВІРКА ЗАЛИШКІВ"; break;
                                                case wfTypeInvent.LabelExchange: docName = "ЗАМІНА БИРОК"; break;
                                                case wfTypeInvent.QualityChange: docName = "ЗМІНА ЯКОСТІ"; break;
                                                default: return;
                                            }
                                            break;
                                        // This choice needs no store or ticket. Step 2 answers it
                                        // by loading unclosed documents of all five classes.
                                        case "wfDocument":
                                            docName = "НЕПРОВЕДЕНІ ДОКУМЕНТИ";
                                            break;
                                        default:  return;
                                    }
                                    // Moves on to step 2 only after docName has been set for a
                                    // known class and kind.
                                    type += 1;
                                }
                                else
                                {
                                    type -= 1;
                                }
                                // Reached on both the OK path and the cancel path, after type has
                                // already been changed.
                                f1.Dispose();
                                break;
                            case 2: // визначимо документи для переліку
                                switch (docName)
                                {
                                    case "ПРИЙМАННЯ НА ЛІСОСІЦІ":
                                        // The chosen item exposes parent.docnum and field_id,
                                        // which the query below uses as the ticket and field
                                        // filters.
                                        wfWoodTicket_Choice2 f2 = new wfWoodTicket_Choice2();
                                        // Yes and OK both move on here; only Cancel, or a chooser
                                        // with no selection, steps back to the document kind
                                        // choice. dlgrez keeps the answer for step 3.
                                        if ((dlgrez = f2.ShowDialog()) != DialogResult.Cancel)
                                        {
                                            if (f2.Result != null)
                                            {
                                                // Cutting-area acceptances are matched by
                                                // subdivision, kind, the felling ticket number of
                                                // the chosen item's parent and its field, so both
                                                // ticket and field must agree.
                                                docs = wfSqlManager.DataStore.Select<wfAccept>(
                                                    new FilterCondition[]{
                                                        new FilterCondition("subdivision_id", wfSystem.mySubDivision.id),
                                                        new FilterCondition("type", wfTypeAccept.CuttingArea),
                                                        new FilterCondition("wood_ticket_docnum", f2.Result.parent.docnum),
                                                        new FilterCondition("field_id", f2.Result.field_id)
                                                        }, false);
                                                type += 1;
                                            }
                                            else type -= 1;
                                        }
                                        else type -= 1;
                                        f2.Dispose();
                                        break;
                                    case "НЕПРОВЕДЕНІ ДОКУМЕНТИ":
                                        // The list is built in a fixed class order: acceptances,
                                        // moves, removals, sales, inventories. Only the closed
                                        // flag filters it; subdivision and store are not applied.
                                        List<wfOperation> tmpDocs = new List<wfOperation>();
                                        tmpDocs.AddRange(wfSqlManager.DataStore.Select<wfAccept>("closed", false, false));
                                        tmpDocs.AddRange(wfSqlManager.DataStore.Select<wfMove>("closed", false, false));
                                        tmpDocs.AddRange(wfSqlManager.DataStore.Select<wfMoveOut>("closed", false, false));
                                        tmpDocs.AddRange(wfSqlManager.DataStore.Select<wfSale>("closed", false, false));
                                        tmpDocs.AddRange(wfSqlManager.DataStore.Select<wfInvent>("closed", false, false));
                                        docs = tmpDocs.ToArray();
                                        // The open-documents list needs no user choice, so OK is
                                        // set here to let step 3 show it.
                                        dlgrez = DialogResult.OK;
                                        type += 1;
                                        break;
                                    // Every other document name reaches this store chooser, which
                                    // is why docName must be set by step 1 before step 2 runs.
                                    default: // визначимо склад для переліку 
                                        // Receives docName, so the chooser is built with the step
                                        // 1 label.
                                        wfStore_Choice2 f3 = new wfStore_Choice2(docName);                                        
                                        if ((dlgrez = f3.ShowDialog()) != DialogResult.Cancel)
                                        {
                                            if (f3.Result != null)
                                            {
                                                // Branches on the class picked in step 1. The
                                                // cutting-area and open-documents cases never reach
                                                // this switch, because step 2 sends them to their
                                                // own branches.
                                                switch (docType1.Name)
                                                {
                                                    // Acceptances and inventories share one table across
                                                    // their kinds, so the store query is narrowed in
                                                    // memory to the kind picked in step 1; the other
                                                    // document classes are listed for the store without
                                                    // that filter.
                                                    case "wfAccept": docs = wfSqlManager.DataStore.Select<wfAccept>("store_id", f3.Result.id, false).Where(doc => doc.type_id == type_id).ToArray();
                                                        break;
                                                    // Moves and removals are listed by the store the
                                                    // timber leaves, not by a destination store.
                                                    case "wfMove": docs = wfSqlManager.DataStore.Select<wfMove>("store_from_id", f3.Result.id, false); break;
                                                    // docs is reassigned on each pass, so returning to
                                                    // step 2 and picking another store replaces the
                                                    // previous list.
                                                    case "wfMoveOut": docs = wfSqlManager.DataStore.Select<wfMoveOut>("store_from_id", f3.Result.id, false); break;
                                                    case "wfSale": docs = wfSqlManager.DataStore.Select<wfSale>("store_id", f3.Result.id, false); break;
                                                    case "wfInvent": docs = wfSqlManager.DataStore.Select<wfInvent>("store_id", f3.Result.id, false).Where(doc => doc.type_id == type_id).ToArray(); break;
                                                    default: return;
                                                }
                                                type += 1;
                                            }
                                            else type -= 1;
                                        }
                                        else type -= 1;
                                        f3.Dispose();
                                        break;
                                }
                                break;
                            // Step 3 always subtracts one at the end, so after any list closes the
                            // user lands back on step 2 and can pick another store or ticket with
                            // the same document kind.
                            case 3: // відобразимо перелік документів
                                if (dlgrez == DialogResult.OK)
                                {
                                    // The list is titled with the same docName that step 1 chose,
                                    // so every store or ticket list for one kind carries one
                                    // title.
                                    wfDocList f4 = new wfDocList(docs, docName);
                                    f4.ShowDialog();
                                    // The open-documents branch of step 2 has no chooser of its
                                    // own and moves straight on; without this extra step back,
                                    // returning to step 2 would rebuild the same list and reopen
                                    // it at once, trapping the user.
                                    if (docName== "НЕПРОВЕДЕНІ ДОКУМЕНТИ") type -= 1;
                                }
                                // A chooser closed with Yes instead of OK shows the assortment
                                // lines of the selected closed documents merged into one list,
                                // instead of the document list. Open documents contribute no lines
                                // here.
                                if (dlgrez == DialogResult.Yes)
                                {
                                    List<wfNomenclature> mNom = new List<wfNomenclature>();
                                    // Filters on each document's closed flag, so with only open
                                    // documents mNom stays empty and an empty array is still
                                    // shown.
                                    foreach (wfOperation doc in docs.Where(doc => doc.closed))
                                    {
                                        // Dispatch is by runtime class name, so a new document
                                        // class gets no lines here until a case is added for it.
                                        switch (doc.GetType().Name)
                                        {
                                            // Each cast matches the class name just tested, so it
                                            // cannot fail for these five names.
                                            case "wfAccept": mNom.AddRange(((wfAccept)doc).nomenclature); break;
                                            case "wfMove": mNom.AddRange(((wfMove)doc).nomenclature); break;
                                            case "wfMoveOut": mNom.AddRange(((wfMoveOut)doc).nomenclature); break;
                                            case "wfSale": mNom.AddRange(((wfSale)doc).nomenclature); break;
                                            case "wfInvent": mNom.AddRange(((wfInvent)doc).nomenclature); break;
                                        }
                                    }
                                    // Lines keep the order of docs and, within a document, the
                                    // order of its nomenclature collection.
                                    wfShowNomenclature f6 = new wfShowNomenclature(mNom.ToArray());
                                    f6.ShowDialog();
                                }
                                type -= 1;
                                break;
                        }
                    }
                    return;

                case "btnTTN":
                    // Waybills are listed for the current subdivision only.
                    wfDocList f8 = new wfDocList(
                        wfSqlManager.DataStore.Select<wfTTN>("subdivision_id", wfSystem.mySubDivision.id), "ТТН ЛIC");
                    f8.ShowDialog();
                    return;

                case "btnLabel":
                    // Opened modally with no arguments; the menu waits until it closes and then
                    // stays open.
                    wfLabelAssignmentForm f9 = new wfLabelAssignmentForm();
                    f9.ShowDialog();
                    return;

                // This button has no action; a press leaves the menu open.
                case "btnOther":
                    return;                
            }
        }
    }
}
