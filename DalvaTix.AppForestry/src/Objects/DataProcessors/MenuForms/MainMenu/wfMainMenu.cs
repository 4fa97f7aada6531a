/*
 * Main menu of the timber mode ("Лicозаготiвля"). Operations open the chosen document's wizard,
 * its form and then the final step; the registers, exchange and service buttons open their own
 * dialogs. On load it reminds of a due exchange and starts the background uploader.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Service;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public partial class wfMainMenu : wfBaseForm
    {
        /// <summary>
        /// Sets up the designer layout first, so the operations and registers buttons exist before
        /// their enabled state is set from the user id.
        /// </summary>
        public wfMainMenu()
        {
            InitializeComponent();

            // Operations and registers stay disabled unless the current user's id is positive.
            this.uiOperations.Enabled = this.uiJournal.Enabled = wfSystem.myUser.id > 0;
        }

        /// <summary>
        /// On load, a due exchange is handled before anything else. If it cannot be dismissed, the
        /// user gets a message and then the exchange dialog. Otherwise the user may exchange now or
        /// postpone, and the dismissal time is stored only on the first postpone, so later
        /// postpones keep the original time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ExchangeManager em = ExchangeManager.GetInstance();
            if (em.ShowReminder())
            {
                if (!em.AllowDismiss)
                {
                    MessageBoxEx.Show("Необхідно виконати ОБМІН ДАНИМИ !!!");
                    new ExchangeData().ShowDialog();
                }
                else if (MessageBoxEx.ShowYesCancel(string.Format("Необхідно виконати ОБМІН ДАНИМИ.\nЗалишилось {0} год.", em.HoursLeft), true, "ОБМІН", "Пізніше"))
                    new ExchangeData().ShowDialog();
                else if (!em.HasDismissedDate)
                    em.DismissedDate = DateTime.Now;
            }
            // Because each ShowDialog above blocks, the background uploader starts only after the
            // reminder and any exchange dialog have closed, whatever the user chose.
            wfExchangeService.GetInstance().Start();
        }

        /// <summary>
        /// Routes every click by the sender's Name, so each case string must match the Name set in
        /// the designer. The cast assumes every handler source is a wfUIButton.
        /// </summary>
        private void ui_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var ctrl = (DalvaTix.AppForestry.wfResco.wfUIButton)sender;

            // Processes queued window messages before a modal dialog takes over the message loop.
            Application.DoEvents();

            switch (ctrl.Name)
            {
                case "uiClose":
                    Close();
                    break;
                case "uiOperations":
                    // The operation runs only when the choice dialog returns OK with a non-null
                    // type; type_id carries the sub-type the user picked there.
                    using (var choice = new wfOperation_Choice(false) { Caption = "ОПЕРАЦІЇ", CancelText = "Головне\r\nМеню" })
                        if (choice.ShowDialog() == DialogResult.OK && choice.Result != null)
                            RunOperation(choice.Result, choice.type_id);
                    break;
                case "uiJournal":
                    using (var form = new wfJournalMenu())
                        form.ShowDialog();
                    break;
                case "uiExchange":
                    new ExchangeData().ShowDialog();
                    break;
                case "uiService":
                    new wfService().ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Creates the document with the sub-type already picked in the operations dialog, runs
        /// its form and, after OK, the final step.
        /// </summary>
        private static void RunOperation(Type type, int type_id)
        {
            wfOperation doc = null;
            DialogResult res = DialogResult.Cancel;
            // Matches on the class name of the chosen type. A name not listed here leaves doc null
            // and res Cancel, so nothing more happens.
            switch (type.Name)
            {
                case "wfAccept":
                    wfAccept accept = wfAccept.CreateDoc(type_id);
                    // CreateDoc can return null, and then res stays Cancel. Stock room acceptance
                    // gets its own form; every other acceptance type uses the general form.
                    if (accept != null)
                        using (Form f = accept.type == wfTypeAccept.StockRoom ? (Form)new wfStockRoomAcceptForm(accept) : new wfAcceptForm(accept))
                            res = f.ShowDialog();
                    doc = accept;
                    break;
                case "wfMove":
                    wfMove move = wfMove.CreateDoc();
                    if (move != null)
                        using (var f = new wfMoveNomenclatureForm(move))
                            res = f.ShowDialog();
                    doc = move;
                    break;
                case "wfMoveOut":
                    wfMoveOut moveOut = wfMoveOut.CreateDoc();
                    if (moveOut != null)
                        using (var f = new wfMoveOutForm(moveOut))
                            res = f.ShowDialog();
                    doc = moveOut;
                    break;
                case "wfSale":
                    wfSale sale = wfSale.CreateDoc();
                    if (sale != null)
                        using (var f = new wfContractSaleForm(sale))
                            res = f.ShowDialog();
                    // res is overwritten at each step, so the final step needs OK from the
                    // contract form, the waybill choice and the waybill form. For example,
                    // contract OK then choice Cancel leaves res Cancel.
                    if (res == DialogResult.OK)
                        using (var p = new wfSalePrint_Choice())
                        {
                            res = p.ShowDialog();
                            if (res == DialogResult.OK)
                            {
                                // The waybill kind is stored on the document before its form
                                // opens; railway gets a dedicated form and any other kind the
                                // general waybill form.
                                sale.ttn.type = p.Result;
                                using (Form f = p.Result == wfTTNType.RailWay ? (Form)new wfRailwaySaleForm(sale.ttn) : new wfTTNForm(sale, sale.ttn))
                                    res = f.ShowDialog();
                            }
                        }
                    doc = sale;
                    break;
                case "wfInvent":
                    wfInvent invent = wfInvent.CreateDoc(type_id);
                    if (invent != null)
                        using (Form f = invent.type == wfTypeInvent.BalanceInvent ? (Form)new wfBalanceInventForm(invent) : new wfInventForm(invent))
                            res = f.ShowDialog();
                    doc = invent;
                    break;
            }
            // The final step opens only if the last dialog returned OK, a document was created and
            // it is not already closed.
            if (res == DialogResult.OK && doc != null && !doc.closed)
                using (var f = new wfDocumentFinalForm(doc))
                    f.ShowDialog();
        }
    }
}
