// Moves, ship-outs, sales with prices, waybills, inventories, journals and
// registers, driven from the timber main menu on the seeded store with scanned labels.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using Resco.UIElements;
using Xunit;
using static AppForestry.Tests.Steps;

namespace AppForestry.Tests
{
    /// <summary>
    /// Drives whole jobs through the timber main menu, then checks what the data store holds. xUnit
    /// builds a new instance for each fact, so every test starts from a freshly seeded store and a
    /// new sign-in, and Dispose runs after it.
    /// </summary>
    public class MoveSaleJobsTests : IDisposable
    {
        /// <summary>
        /// Taken a second before the instance exists, so files a test writes right after it starts
        /// compare as at or after this time. It bounds what CleanSdCard is given and what the
        /// empty-sale test counts as a new backup file.
        /// </summary>
        private readonly DateTime _start = DateTime.Now.AddSeconds(-1);

        /// <summary>
        /// Runs before each fact. The store is reseeded first, so ids such as store 2, contract 1
        /// and labels 1000001 onwards refer to the same seeded rows in every test. The sign-in
        /// comes after, so it works on that store.
        /// </summary>
        public MoveSaleJobsTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>
        /// xUnit calls this after each fact, a failed one included, and the start time is passed on
        /// so the card cleanup concerns what this test wrote.
        /// </summary>
        public void Dispose()
        {
            CleanSdCard(_start);
        }

        /// <summary>The waybill: car and driver typed, then OK; the final step posts, no copies.</summary>
        private static void WaybillAndPost()
        {
            Waybill();
            Post();
        }

        /// <summary>
        /// Answers the waybill form with the two fields these tests need, car number and driver,
        /// and confirms it with OK.
        /// </summary>
        private static void Waybill()
        {
            Ui.When<wfTTNForm>(f =>
            {
                // The move test reads this number back upper-cased, so the case change happens in
                // the form or the document, not here.
                Ui.Field<UITextBox>(f, "tb_CarNumber").Text = "ат1234вх";
                Ui.Field<UITextBox>(f, "tb_Driver").Text = "Бондар С.П.";
                Ui.Click(f, "btnOK");
            });
        }

        /// <summary>The document's own row fails to be written once at posting, as a store write can; the user posts again.</summary>
        private static void PostAfterAFailedTry(string table)
        {
            Ui.When<wfDocumentFinalForm>(f =>
            {
                // A SQLite trigger aborts any update that sets closed to 1 on the given table. As
                // a result, the posting's write that marks the document row closed fails with the
                // disk I/O message. The table is the document's own, wf_Move or wf_MoveOut.
                wfSqlManager.DataStore.ExecuteNonQuery("CREATE TRIGGER failed_post BEFORE UPDATE OF closed ON " + table + " WHEN NEW.closed = 1 BEGIN SELECT RAISE(ABORT, 'disk I/O error'); END", true);
                // The click returns once the failure's message box is answered.
                Ui.Click(f, "btnPost");
                // Dropped inside the same form step as soon as the click returns, so the second
                // posting below is not stopped too. Left in place, every later close of a row in
                // that table would abort.
                wfSqlManager.DataStore.ExecuteNonQuery("DROP TRIGGER failed_post", true);
            });
            // Answers the failure's message with OK; Post then posts again from the final form
            // with the trigger gone. The callers check that only one document and one registry
            // entry result.
            Ui.Answer("OK");
            Post();
        }

        /// <summary>A domestic sale from the franco-forest store under contract 45/2024, its whole annex.</summary>
        private static void SaleUnderTheContract()
        {
            // Starts the sale from the operations; the steps below answer the chooser forms in the
            // order the program opens them.
            Operation("btnSale");
            // This market answer leads to the store list; the individuals test also takes the
            // other market and backs out.
            Ui.Answer("Внутрішній ринок");
            Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
            // uiButton2 leads to the legal-entity contract chooser opened next, while uiButton1
            // leads to the individuals' chooser, as the individuals test shows.
            Ui.When<wfContractTypeChoice>(f => Ui.Click(f, "uiButton2"));
            // Partner 1 and then contract 1 are picked from their lists and confirmed with btnOK.
            // Contract 1 is the one whose subject rest the sale test checks after the exchange.
            Ui.When<wfContractLegalChoice>(f => Row(f, p => ((wfPartner)p).id == 1, "btnOK"));
            Ui.When<wfContractChoice>(f => Row(f, c => ((wfContract)c).id == 1, "btnOK"));
            // The predicate accepts any row, so no particular subject is required. The subject
            // form that follows is confirmed as it opens.
            Ui.When<wfContractSubjectsChoice>(f => Row(f, c => true, "btnOK"));
            Ui.When<wfContractSubject>(f => Ui.Click(f, "btnOK"));
        }

        /// <summary>
        /// A move of one scanned log from store 2 to store 3, whose first posting fails on the
        /// wf_Move row and whose second succeeds. Afterwards there must be exactly one closed move,
        /// a closed waybill and one registry entry for it.
        /// </summary>
        [Fact]
        public void MoveScannedLogsToTheMediumStoreWithAWaybill()
        {
            Menu(() =>
            {
                Operation("btnMove");
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
                // Scanning label 1000001 on the move form raises a question, answered on the next
                // line by adding the single label.
                Ui.When<wfMoveNomenclatureForm>(f => Scan.Send("1000001"));
                Ui.Answer("Додати ОДНУ бирку");
                // Waits until the document holds its one line before OK, so the click does not run
                // ahead of the scan's handling.
                Ui.When(f => f is wfMoveNomenclatureForm && Ui.Field<wfMove>(f, "_theDoc").nomenclature.Length == 1, f => Ui.Click(f, "btnOK"));
                // btnMedium chooses the medium kind of destination. Store 3, picked from the list
                // that follows, is what destination_store_id must hold.
                Ui.When<wfMoveStore_Choice>(f => Ui.Click(f, "btnMedium"));
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 3));
                Waybill();
                PostAfterAFailedTry("wf_Move");
            });
            // Single also proves the failed try did not leave a second move behind.
            wfMove move = wfSqlManager.DataStore.Select<wfMove>().Single();
            Assert.True(move.closed);
            Assert.Equal(3, move.destination_store_id);
            Assert.Equal(1000001, move.nomenclature.Single().number);
            Assert.True(move.ttn.closed);
            // Typed as ат1234вх in Waybill and stored upper-cased.
            Assert.Equal("АТ1234ВХ", move.ttn.car_number);
            // The newest history entry by reg_datetime must be this move, placing the log in store
            // 3.
            var last = wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L).history.OrderByDescending(h => h.reg_datetime).First();
            Assert.Equal("wfMove", last.doctype);
            Assert.Equal(3, last.store_id);
            // The failed try left nothing behind.
            Assert.Single(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L).history, h => h.doctype == "wfMove");
        }

        /// <summary>
        /// A ship-out of label 1000002 from store 2 to lower store 4, with a carrier, car, trailer,
        /// driver and license typed in. Posting, after one failed try, must save them as catalogue
        /// entries linked to each other and to the waybill.
        /// </summary>
        [Fact]
        public void ShipOutToTheLowerStoreAddsTheNewCarrierCarAndDriver()
        {
            Menu(() =>
            {
                Operation("btnMoveOut");
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
                Ui.When<wfMoveOutForm>(f => Scan.Send("1000002"));
                Ui.Answer("Додати ОДНУ бирку");
                // Waits for the scanned line before OK, as in the move test.
                Ui.When(f => f is wfMoveOutForm && Ui.Field<wfMoveOut>(f, "_theDoc").nomenclature.Length == 1, f => Ui.Click(f, "btnOK"));
                // btnStoreLow turns the destination list to lower stores, where store 4 is picked.
                Ui.When<wfMoveOutStore_Choice>(f => Ui.Click(f, "btnStoreLow"));
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 4));
                Ui.When<wfTTNForm>(f =>
                {
                    Ui.Field<UITextBox>(f, "tb_Carrier").Text = "ФОП Гнатюк";
                    Ui.Field<UITextBox>(f, "tb_CarNumber").Text = "ВМ5555АА";
                    Ui.Field<UITextBox>(f, "tb_TrailerNumber").Text = "ВМ0101ХТ";
                    Ui.Field<UITextBox>(f, "tb_Driver").Text = "Гнатюк І.В.";
                    Ui.Field<UITextBox>(f, "tb_License").Text = "ВМА000111";
                    // Clicking the trailer type field opens the trailer type chooser instead of
                    // taking text. Its uiButton2 is the semitrailer, as the trailer_type assert
                    // shows, and the waybill form then comes back for OK.
                    Ui.Click(f, "tb_TrailerType");
                });
                Ui.When<wfTrailerType_Choice>(f => Ui.Click(f, "uiButton2"));
                Ui.When<wfTTNForm>(f => Ui.Click(f, "btnOK"));
                PostAfterAFailedTry("wf_MoveOut");
            });
            wfMoveOut doc = wfSqlManager.DataStore.Select<wfMoveOut>().Single();
            Assert.True(doc.closed);
            Assert.Equal(4, doc.destination_id);
            Assert.Equal((int)wfTrailerType.Semitrailer, doc.ttn.trailer_type);
            // Single proves the store holds only the car this waybill added, with its carrier and
            // its one trailer.
            wfCar car = wfSqlManager.DataStore.Select<wfCar>().Single();
            Assert.Equal("ФОП Гнатюк", car.carrier.name);
            Assert.Equal("ВМ0101ХТ", car.trailers.Single().trailer_number);
            // Filtered by name because the seeded catalogue already holds a driver, the one the
            // sale test picks from the list.
            wfDriver driver = wfSqlManager.DataStore.Select<wfDriver>().Single(d => d.name == "Гнатюк І.В.");
            // The new driver is linked to the new car, and the waybill refers to the driver by its
            // id.
            Assert.Equal(car.id, driver.cars.Single().car_guid);
            Assert.Equal(driver.id, doc.ttn.guid_driver);
            Assert.Single(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000002L).history, h => h.doctype == "wfMoveOut");
        }
    
        /// <summary>
        /// A domestic sale of two scanned logs under contract 1 with one price set by hand, a
        /// waybill filled from the catalogues and a GPS fix, followed by an exchange. The checks
        /// cover the stored sale, its waybill and the contract rests brought back.
        /// </summary>
        [Fact]
        public void SellUnderTheContractAtAPriceWithAWaybillFromTheCatalogues()
        {
            // A temporary file holding one latitude;longitude pair is named in GPS_SOURCE. The
            // location form later waits for a valid result, and the sale's coordinates must start
            // with 50.95.
            string gps = Path.GetTempFileName();
            File.WriteAllText(gps, "50.9512;28.6405\n");
            Environment.SetEnvironmentVariable("GPS_SOURCE", gps);
            // A car of an earlier waybill, with its semitrailer, is in the catalogues.
            var known = new wfCar { car_number = "АА7777КК" };
            known.trailers = new[] { new wfTrailer { parent_id = known.id, trailer_number = "АА0202ХТ" } };
            known.Save(true);
            new wfCarTrailer { trailer_number = "АА0202ХТ", trailer_type = (int)wfTrailerType.Semitrailer }.Save(true);
            // The background uploader keeps out of the exchange that follows the sale.
            wfExchangeService.GetInstance().LastBadConnection = DateTime.Now;
            Menu(() =>
            {
                SaleUnderTheContract();
                // Each scan waits for the line count left by the one before, so the second label
                // is not sent while the first is still being added.
                Ui.When<wfContractSaleForm>(f => Scan.Send("1000009"));
                Ui.Answer("Додати ОДНУ бирку");
                Ui.When(f => f is wfContractSaleForm && Ui.Field<wfSale>(f, "_theDoc").nomenclature.Length == 1, f => Scan.Send("1000011"));
                Ui.Answer("Додати ОДНУ бирку");
                // With both lines present, a sale line row is chosen and btnPrice opens the price
                // form for it.
                Ui.When(f => f is wfContractSaleForm && Ui.Field<wfSale>(f, "_theDoc").nomenclature.Length == 2, f => Row(f, n => n is wfSaleNomenclature, "btnPrice"));
                // The price is typed with a comma as the decimal separator and must be stored as
                // 2500.5, on one of the two lines only.
                Ui.When<wfPriceForm>(f => { Ui.Field<UITextBox>(f, "tbPrice").Text = "2500,5"; Ui.Click(f, "btnOK"); });
                // The price shown again is confirmed as it stands.
                Ui.When(f => f is wfContractSaleForm && Ui.Field<wfSale>(f, "_theDoc").nomenclature.Any(n => n.price > 0), f => Row(f, n => n is wfSaleNomenclature, "btnPrice"));
                Ui.When<wfPriceForm>(f => Ui.Click(f, "btnOK"));
                // OK ends the lines and leads to the print choice, where btnTTN asks for the road
                // waybill.
                Ui.When<wfContractSaleForm>(f => Ui.Click(f, "btnOK"));
                Ui.When<wfSalePrint_Choice>(f => Ui.Click(f, "btnTTN"));
                // Carrier and then driver are chosen from the catalogue lists, any entry being
                // accepted. The asserts expect the carrier name and driver license of those seeded
                // entries.
                Ui.When<wfTTNForm>(f => Ui.Click(f, "btnCarrier"));
                Ui.When<wfGuidCatalog_Choice>(f => Pick(f, "uiListView1", c => true));
                Ui.When<wfTTNForm>(f => Ui.Click(f, "btnDriver"));
                Ui.When<wfGuidCatalog_Choice>(f => Pick(f, "uiListView1", c => true));
                Ui.When<wfTTNForm>(f =>
                {
                    // Leaving the car's number brings its trailer.
                    var number = Ui.Field<UITextBox>(f, "tb_CarNumber");
                    // Focus comes first so that moving it to the license box afterwards is a real
                    // leave of the car number box.
                    number.Focus();
                    number.Text = "АА7777КК";
                    Ui.Field<UITextBox>(f, "tb_License").Focus();
                    // btnGPS opens the location form, which is closed only once its Result is
                    // valid.
                    Ui.Click(f, "btnGPS");
                });
                Ui.When(f => f is wfGetLocationForm && ((wfGetLocationForm)f).Result != null && ((wfGetLocationForm)f).Result.IsValid, f => Ui.Click(f, "btnExit"));
                Ui.When<wfTTNForm>(f => Ui.Click(f, "btnOK"));
                Post();
                // Back on the main menu, the exchange is started and driven by ExchangeTests,
                // sending the sale and bringing back the contract.
                Ui.When<wfMainMenu>(m => Ui.Click(m, "uiExchange"));
                ExchangeTests.Exchange();
            }, 150);
            wfSale sale = wfSqlManager.DataStore.Select<wfSale>().Single();
            Assert.True(sale.closed);
            Assert.Equal(1, sale.contract_id);
            Assert.Equal(2, sale.nomenclature.Length);
            wfSaleNomenclature line = sale.nomenclature.Single(n => n.price == 2500.5m);
            // The priced line's total is price times volume; for a volume of 0.2, say, 2500.5 ×
            // 0.2 = 500.1.
            Assert.Equal(line.price * line.volume, line.total_cost);
            Assert.Equal("ТОВ «Автоліс»", sale.ttn.carrier);
            Assert.Equal("ВХА123456", sale.ttn.driver_license);
            Assert.StartsWith("50.95", sale.ttn.coord);
            Assert.Equal(sale.ttn.coord, sale.coord);
            // The trailer number and type come from the catalogue car entered by number, not from
            // typing.
            Assert.Equal("АА0202ХТ", sale.ttn.trailer_number);
            Assert.Equal((int)wfTrailerType.Semitrailer, sale.ttn.trailer_type);
            // The server took the sold volume off the subject's rest, which the device now shows.
            decimal sold = sale.nomenclature.Sum(n => n.volume);
            wfContract contract = wfSqlManager.DataStore.Select<wfContract>(1);
            // 300 and 600 are the rests of sublot 1 and the subcontract before the sale. With
            // lines of, say, 0.3 and 0.4 sold, they become 299.3 and 599.3.
            Assert.Equal(300m - sold, contract.Production.Single(p => p.Sublot_number == "1").Rest_volume);
            Assert.Equal(600m - sold, contract.SubContracts.Single().VolumeAvailable);
            // The catalogue driver now drives the catalogue car.
            wfCar car = wfSqlManager.DataStore.Select<wfCar>().Single();
            Assert.Equal(car.id, wfSqlManager.DataStore.Select<wfDriver>().Single().cars.Single().car_guid);
        }

        /// <summary>
        /// With partner 1 made a private person, the chooser is walked once into the foreign market
        /// and back out, then into the domestic market and the individuals' contract list. Contract
        /// 1 must be among the contracts offered there.
        /// </summary>
        [Fact]
        public void AMarketChosenAgainListsItsOwnIndividualsContracts()
        {
            // The buyer of contract 45/2024 is a private person here.
            var partner = wfSqlManager.DataStore.Select<wfPartner>(1);
            partner.LegalTypeID = "2";
            partner.Save();
            wfContract[] offered = null;
            Menu(() =>
            {
                Operation("btnSale");
                Ui.Answer("Зовнішній ринок");
                // Cancelling the store list brings the market question back, answered with the
                // domestic market this time.
                Ui.When<wfStoreChoice>(f => Ui.Click(f, "btnCancel"));
                Ui.Answer("Внутрішній ринок");
                Ui.When<wfStoreChoice>(f => Pick(f, "uiListView", s => ((wfStore)s).id == 2));
                Ui.When<wfContractTypeChoice>(f => Ui.Click(f, "uiButton1"));
                // The offered contracts are read from the form's _theList before cancelling. The
                // cancels that follow back out through each chooser to the market question, which
                // is left with Назад.
                Ui.When<wfContractІndividualChoice>(f => { offered = Ui.Field<wfContract[]>(f, "_theList"); Ui.Click(f, "btnCancel"); });
                Ui.When<wfContractTypeChoice>(f => Ui.Click(f, "btnCancel"));
                Ui.When<wfStoreChoice>(f => Ui.Click(f, "btnCancel"));
                Ui.Answer("Назад");
            });
            Assert.Contains(offered, c => c.id == 1);
        }

        /// <summary>
        /// A sale with no lines, confirmed and sent to posting, is deleted at the Видалити answer.
        /// No sale, no printout file and no new file on the storage card may remain.
        /// </summary>
        [Fact]
        public void AnEmptySaleThatThePostingDeletesIsNeitherBackedUpNorPrinted()
        {
            string outDir = PrintTests.OutDir;
            // Remembers whether the card folder existed, so that only a folder made here is
            // removed at the end; creating it gives the backup check a folder to read.
            bool card = Directory.Exists("/Storage Card");
            Directory.CreateDirectory("/Storage Card");
            Menu(() =>
            {
                SaleUnderTheContract();
                Ui.When<wfContractSaleForm>(f => Ui.Click(f, "btnOK"));
                Ui.When<wfSalePrint_Choice>(f => Ui.Click(f, "btnTTN"));
                Waybill();
                Ui.When<wfDocumentFinalForm>(f => Ui.Click(f, "btnPost"));
                Ui.Answer("Видалити");
            });
            Assert.Empty(wfSqlManager.DataStore.Select<wfSale>());
            // Passes when the print folder is missing or empty.
            Assert.False(Directory.Exists(outDir) && Directory.EnumerateFiles(outDir).Any());
            // Only files written since the test started count, so older files already on the card
            // do not fail it.
            Assert.DoesNotContain(Directory.GetFiles("/Storage Card"), f => File.GetLastWriteTime(f) >= _start);
            if (!card) Directory.Delete("/Storage Card");
        }

        /// <summary>
        /// A batch label's price button opens the per-diameter-group form. Prices are typed per
        /// group, and the line's price and total must follow from the batch rows.
        /// </summary>
        [Fact]
        public void ABatchIsSoldAtAPricePerDiameterGroup()
        {
            string[] groups = null;
            Menu(() =>
            {
                SaleUnderTheContract();
                Ui.When<wfContractSaleForm>(f => Scan.Send("1000014"));
                Ui.Answer("Додати ОДНУ бирку");
                Ui.When(f => f is wfContractSaleForm && Ui.Field<wfSale>(f, "_theDoc").nomenclature.Length == 1, f => Row(f, n => n is wfSaleNomenclature, "btnPrice"));
                // A price typed into each diameter group's box; pricing the batch ends the sale's lines.
                Ui.When<wfPriceBatchForm>(f =>
                {
                    // The group names are read from the form's Result before any price is typed,
                    // in the order the form lists them.
                    groups = f.Result.Select(r => r.DiameterGroup).ToArray();
                    foreach (var box in Ui.Field<UIGridPanel>(f, "groupGridPanel").Children.OfType<UITextBox>())
                        box.Text = ((wfPriceBatchForm.BatchPrice)box.DataContext).DiameterGroupID == 2 ? "3000" : "3500";
                    Ui.Click(f, "btnOK");
                });
                // The batch form's OK leads straight to the print choice, with no further OK on
                // the sale form.
                Ui.When<wfSalePrint_Choice>(f => Ui.Click(f, "btnTTN"));
                WaybillAndPost();
            });
            wfSale sale = wfSqlManager.DataStore.Select<wfSale>().Single();
            Assert.True(sale.closed);
            Assert.True(sale.ttn.closed);
            wfSaleNomenclature line = sale.nomenclature.Single();
            Assert.Equal(1000014, line.number);
            Assert.Equal(new[] { "Середня", "Велика" }, groups);
            Assert.All(line.batch, b => Assert.Equal(b.DiameterGroupId == 2 ? 3000m : 3500m, b.Price));
            Assert.Equal(line.batch.Sum(b => b.TotalCost), line.total_cost);
            // The line's price is the batch average, rounded to two places: a total of 4750 over
            // 1.5 m³, for example, gives 3166.67.
            Assert.Equal(Math.Round(line.total_cost / line.volume, 2), line.price);
        }
    
        /// <summary>
        /// Checks a strict-contract sale's label rule directly, without forms: a label must fit the
        /// contract's product and breed and be in the sale's store.
        /// </summary>
        [Fact]
        public void TheSaleTakesOnlyEnLogsOfItsStoreThatFitTheContract()
        {
            var sale = new wfSale { docdate = DateTime.Now, store_id = 2, IsStrictContract = true, nomenclature = new wfSaleNomenclature[0] };
            // The service is built for contract 1 and its subject 45/2024-1, and CheckLabel tests
            // each label against it.
            sale.contractProductionService = new ContractProductionService(true, wfSqlManager.DataStore.Select<wfContract>(1), "45/2024-1", new BreedService());
            string err;
            // Label 1000001 fails on product or breed, with the message asserted next.
            Assert.False(sale.CheckLabel(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000001L), out err));
            Assert.Equal("Вид продукції або порода не ДСТУ EN !!!", err);
            Assert.True(sale.CheckLabel(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000009L), out err));
            // The same label 1000009 that passed in store 2 fails once the sale is in store 3.
            sale.store_id = 3;
            Assert.False(sale.CheckLabel(wfSqlManager.DataStore.Select<wfLabelRegistry>(1000009L), out err));
        }
    }
}
