// Jobs 11-23 and 25: moves, ship-outs, sales with prices, waybills, inventories, journals and
// registers, driven from the timber main menu on the seeded store with scanned labels.
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using Resco.UIElements;
using Xunit;

namespace AppForestry.Tests
{
    public class MoveSaleJobsTests
    {
        public MoveSaleJobsTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>Taps the list row whose item matches, as a finger does.</summary>
        private static void Pick(Form f, string list, Func<object, bool> match)
        {
            var view = Ui.Field<UIListView>(f, list);
            var items = ((IEnumerable)view.DataSource).Cast<object>().ToList();
            view.Select(items.FindIndex(o => match(o)), true);
        }

        /// <summary>Opens the main menu, taps ОПЕРАЦІЇ and the operation's button.</summary>
        private static void Operation(string button)
        {
            Ui.When<wfMainMenu>(m => Ui.Click(m, "uiOperations"));
            Ui.When<wfOperation_Choice>(f => Ui.Click(f, button));
        }

        /// <summary>The waybill: car and driver typed, then OK; the final step posts, no copies.</summary>
        private static void WaybillAndPost()
        {
            Ui.When<wfTTNForm>(f =>
            {
                Ui.Field<UITextBox>(f, "tb_CarNumber").Text = "ат1234вх";
                Ui.Field<UITextBox>(f, "tb_Driver").Text = "Бондар С.П.";
                Ui.Click(f, "btnOK");
            });
            Post();
        }

        private static void Post()
        {
            Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnPost"));
            // The copies prompt: none (printouts are checked elsewhere).
            Ui.When(f => Descendants(f).OfType<TextBox>().Any() && Ui.Buttons(f).Any(b => b.Text == "OK"), f =>
            {
                Descendants(f).OfType<TextBox>().First().Text = "0";
                Ui.Buttons(f).First(b => b.Text == "OK").PerformClick();
            });
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var d in Descendants(child)) yield return d;
            }
        }

        private static void Menu(Action queue)
        {
            Ui.Run(() =>
            {
                queue();
                Ui.When<wfMainMenu>(m => m.Close());
                using (var menu = new wfMainMenu()) menu.ShowDialog();
            }, 90);
        }

        [Fact]
        public void MoveScannedLogsToTheMediumStoreWithAWaybill()
        {
            Menu(() =>
            {
                Operation("btnMove");
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
                Ui.When<wfMoveNomenclatureForm>(f => Scan.Send("1000001"));
                Ui.Answer("Додати ОДНУ бирку");
                Ui.When(f => f is wfMoveNomenclatureForm && Ui.Field<wfMove>(f, "_theDoc").nomenclature.Length == 1, f => Ui.Click(f, "btnOK"));
                Ui.When<wfMoveStore_Choice>(f => Ui.Click(f, "btnMedium"));
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 3));
                WaybillAndPost();
            });
            wfMove move = wfSqlManager.DataStore.Select<wfMove>().Single();
            Assert.True(move.closed);
            Assert.Equal(3, move.destination_store_id);
            Assert.Equal(1000001, move.nomenclature.Single().number);
            Assert.True(move.ttn.closed);
            Assert.Equal("АТ1234ВХ", move.ttn.car_number);
            var last = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L).history.OrderByDescending(h => h.reg_datetime).First();
            Assert.Equal("wfMove", last.doctype);
            Assert.Equal(3, last.store_id);
        }
    }
}
