// The data layer through the program's own documents: posting, journals, numbering, import, TTN catalogues, delete.
using System;
using System.IO;
using System.Linq;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using OpenNETCF.ORM;
using Xunit;

namespace AppForestry.Tests
{
    public class DataTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every fact, so each test starts from a
        /// fresh store with user 1 of subdivision 101 signed in, and no rows carry over from
        /// another test.
        /// </summary>
        public DataTests()
        {
            TestEnv.FreshStore();
            TestEnv.SignIn(1, 101);
        }

        /// <summary>
        /// Returns every row of T in the shared data store, with no filter and no order applied.
        /// </summary>
        private static T[] All<T>() where T : new()
        {
            return wfSqlManager.DataStore.Select<T>();
        }

        /// <summary>
        /// True when the update log holds an entry for this class name and integer id, meaning the
        /// object is waiting for the next exchange.
        /// </summary>
        private static bool Queued(string className, long id)
        {
            return All<wfUpdateLog>().Any(u => u.class_name == className && u.int_id == id);
        }

        /// <summary>A cutting-area acceptance as wfAccept.CreateDoc and the line form leave it, not yet posted.</summary>
        internal static wfAccept NewCuttingArea(params long[] labels)
        {
            // The id is taken from the device's counter for acceptances, and GenerateDocnum below
            // builds the number from it; the numbering test reruns GenerateDocnum after changing
            // id for the same reason.
            var doc = new wfAccept
            {
                nomenclature = new wfAcceptNomenclature[0], docdate = DateTime.Now, pda_id = wfSystem.myPDA.id,
                subdivision_id = wfSystem.mySubDivision.id, person_id = -1, store_id = -1, field_id = -1, wood_ticket_docnum = "",
                create_date = DateTime.Now, create_version = wfSystem.Version.ToString(),
                id = wfSystem.myPDA.getNextDocNum(typeof(wfAccept)), type = wfTypeAccept.CuttingArea
            };
            doc.GenerateDocnum();
            // Store 2, field 1, wood ticket "ЛК-1" and work contract "ДП-1" must already be in the
            // seeded store; the posting test reads them back from the label and the journal.
            doc.store = wfSqlManager.DataStore.Select<wfStore>(2);
            doc.wood_ticket = (wfWoodTicket)wfDocument.GetDoc("wfWoodTicket", "ЛК-1");
            doc.field = wfSqlManager.DataStore.Select<wfField>(1);
            doc.work_contract = (wfWorkContract)wfDocument.GetDoc("wfWorkContract", "ДП-1");
            doc.partner = doc.work_contract.partner;
            // Saves the header before any line, so every line's parent_id points at a stored
            // document; Save() without true leaves it unposted, which the failed-posting test
            // relies on.
            doc.Save();
            foreach (long number in labels)
            {
                // line_no counts from 1 in the order the labels were passed; every line gets the
                // same log data, with diameter 20, length 4 and volume 0.141.
                var line = new wfAcceptNomenclature
                {
                    registry_id = Guid.NewGuid(), parent_id = doc.id, line_no = doc.nomenclature.Length + 1, number = number,
                    status = wfProductionStatus.Standart, reg_datetime = new DateTime(1900, 1, 1), scan_time = DateTime.Now,
                    production_id = 1, breed_id = 2, sort_id = 2, length = 4, diameter = 20, volume = 0.141m
                };
                // With diameter 20 the posting test expects diameter group 2 on the registered
                // label.
                line.SetDiameterGroup();
                line.Save();
                // Arrays cannot grow, so a new one is built with the line added; this keeps
                // nomenclature.Length in step with the saved lines, and the next line_no follows
                // from it.
                doc.nomenclature = doc.nomenclature.Concat(new[] { line }).ToArray();
            }
            return doc;
        }

        [Fact]
        public void PostingACuttingAreaAcceptanceRegistersItsLabelsJournalAndQueue()
        {
            wfAccept doc = NewCuttingArea(1100001, 1100002);
            // Save(true) posts: the document is closed, each label is registered, the document is
            // filed in an open cutting-area journal for the day, and all of them are queued in the
            // update log.
            doc.Save(true);

            var stored = wfSqlManager.DataStore.Select<wfAccept>(doc.id);
            Assert.True(stored.closed);
            Assert.Equal(2, stored.nomenclature.Length);
            // The registry is keyed by the label number as a long; it carries the wood ticket's
            // number, one label entry tied to the acceptance and one history entry at store 2.
            var label = wfSqlManager.DataStore.Select<wfLabelRegistry>(1100002L);
            Assert.Equal("ЛК-1", label.wood_ticket_docnum);
            Assert.Equal(doc.docnum, label.labels.Single().docnum);
            Assert.Equal(2, label.labels.Single().diameter_group_id);
            Assert.Equal(2, label.history.Single().store_id);
            // The journal is looked up by its docnum, which the posted acceptance keeps in
            // journal_num.
            var journal = wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>("docnum", stored.journal_num).Single();
            Assert.Equal(DateTime.Today, journal.docdate);
            Assert.Equal("ДП-1", journal.work_contract_docnum);
            Assert.True(Queued("wfAccept", doc.id) && Queued("wfLabelRegistry", 1100001) && Queued("wfJournal_Accept_CuttingArea", journal.id));
            // A second posting on the same day goes into the same open journal.
            wfAccept second = NewCuttingArea(1100003);
            second.Save(true);
            Assert.Equal(stored.journal_num, second.journal_num);
        }

        [Fact]
        public void PostingAUsedLabelWritesNothing()
        {
            // 1000050 is already held in the seeded store, so posting must fail even though
            // 1100010 is new.
            wfAccept doc = NewCuttingArea(1100010, 1000050);
            // Assert.Throws matches the exact type Exception, not a subclass; the asserts below
            // show the failure leaves no partial result: the document is still open, 1100010 is
            // not registered and no journal exists.
            Assert.Throws<Exception>(() => doc.Save(true));
            Assert.False(wfSqlManager.DataStore.Select<wfAccept>(doc.id).closed);
            Assert.Null(wfSqlManager.DataStore.Select<wfLabelRegistry>(1100010L));
            Assert.Empty(All<wfJournal_Accept_CuttingArea>());
        }

        [Fact]
        public void StartupPostsOpenCuttingAreaJournals()
        {
            wfAccept doc = NewCuttingArea(1100001);
            doc.Save(true);

            // wfProgram.Main after the licence check
            wfJournal_Accept_CuttingArea[] d = wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>(new[]{
                new FilterCondition("closed", false),
                new FilterCondition("marked", false),
                new FilterCondition("docdate", DateTime.Today, FilterCondition.FilterOperator.LessOrEqual)
              }, false);
            // Posting created exactly one journal that is open, unmarked and dated no later than
            // today.
            Assert.Single(d);
            // Posting the journal closes it and fills its content with one row per acceptance,
            // linked back by docnum and by the acceptance itself.
            foreach (var j in d) j.Save(true);

            var journal = wfSqlManager.DataStore.Select<wfJournal_Accept_CuttingArea>(d[0].id);
            Assert.True(journal.closed);
            Assert.Equal(doc.docnum, journal.content.Single().docnum);
            Assert.Equal(doc.id, journal.content.Single().wood_acceptance_certificate.id);
        }

        [Fact]
        public void DocumentNumbersFollowTheCounterAndTheTable()
        {
            // The device's counter for acceptances is 10 and the table is empty.
            Assert.Equal(11, wfSystem.myPDA.getNextDocNum(typeof(wfAccept)));
            // With no labels passed the document takes id 11 from the counter; it is then
            // renumbered to 40 and saved.
            wfAccept doc = NewCuttingArea();
            doc.id = 40;
            doc.GenerateDocnum();
            doc.Save();
            // With the counter at 10 and a stored row with id 40, the next number is 41, so the
            // highest stored id wins over the counter.
            Assert.Equal(41, wfSystem.myPDA.getNextDocNum(typeof(wfAccept)));
            // TTN: prefix "Б12" gives 112, the counter 4 + 1 its last four digits.
            Assert.Equal(1120005, wfSystem.myPDA.getNextDocNum(typeof(wfTTN)));
        }

        [Fact]
        public void ImportingAPackageAgainUpdatesInsteadOfAddingRows()
        {
            // Builds one "entity count" pair per table with a SQL count(*); two equal strings mean
            // no table gained or lost a row.
            Func<string> counts = () => string.Join(", ", wfSqlManager.DataStore.Entities.Select(e => e.EntityName + " " + wfSqlManager.DataStore.ExecuteScalar("select count(*) from " + e.EntityName)));
            string before = counts();
            object[] data;
            using (var s = File.OpenRead(Path.Combine(TestEnv.Repo, "stubs/ExchangeServer/data.xml")))
                data = (object[])wfExchange.xmlSerializerImport.Deserialize(s);
            // Renames store 3 in the package so the test can see that importing overwrote the
            // existing row.
            data.OfType<wfStore>().First(st => st.id == 3).name = "Склад Ушомир";
            // Add is called in ascending LoadPriority; for rows already in the store it updates
            // them, as the two asserts below check.
            foreach (wfDataObject o in data.OfType<wfDataObject>().OrderBy(o => o.LoadPriority)) o.Add();

            Assert.Equal("Склад Ушомир", wfSqlManager.DataStore.Select<wfStore>(3).name);
            Assert.Equal(before, counts());
        }

        [Fact]
        public void TtnSaveAddsANewCarrierCarAndDriver()
        {
            var ttn = new wfTTN
            {
                docnum = "", pda_id = wfSystem.myPDA.id, store_id = 2, subdivision_id = 101, delivery_term_id = -1, type = wfTTNType.Auto,
                create_date = DateTime.Now, create_version = wfSystem.Version.ToString(), trailer_type = -1,
                id = wfSystem.myPDA.getNextDocNum(typeof(wfTTN)), docdate = DateTime.Now,
                carrier = "ТОВ «Автотранс»", carrier_okpo = "32345678", car_number = "АМ1234ВС", trailer_number = "АМ5678ХХ",
                driver = "Іваненко П.С.", driver_license = "ВХХ123456"
            };
            ttn.GenerateDocnum();
            // Posting turns the free-text carrier, car, trailer and driver into catalogue rows and
            // links the TTN to them by guid.
            ttn.Save(true);

            var carrier = All<wfCarrier>().Single(c => c.name == "ТОВ «Автотранс»");
            var car = All<wfCar>().Single();
            var driver = All<wfDriver>().Single(d => d.name == "Іваненко П.С.");
            Assert.Equal("32345678", carrier.okpo);
            Assert.Equal(carrier.id, car.carrier_id);
            Assert.Equal("АМ5678ХХ", car.trailers.Single().trailer_number);
            Assert.Equal("АМ5678ХХ", All<wfCarTrailer>().Single().trailer_number);
            Assert.Equal(car.id, driver.cars.Single().car_guid);
            var stored = wfSqlManager.DataStore.Select<wfTTN>(ttn.id);
            Assert.Equal(car.id, stored.guid_car);
            Assert.Equal(driver.id, stored.guid_driver);
            // Four update-log entries: one each for carrier, car, driver and the TTN itself.
            Assert.Equal(4, All<wfUpdateLog>().Count(u => u.guid == carrier.id || u.guid == car.id || u.guid == driver.id || u.int_id == ttn.id));

            // The same car and driver again: nothing new, the driver keeps one car.
            ttn.Save(true);
            Assert.Single(All<wfCar>());
            Assert.Single(wfSqlManager.DataStore.Select<wfDriver>(driver.id).cars);
        }

        [Fact]
        public void DeletingADocumentRemovesItsLines()
        {
            // A second document is made so the test can show that deleting one leaves the other's
            // lines alone.
            wfAccept doc = NewCuttingArea(1100001, 1100002);
            wfAccept other = NewCuttingArea(1100003);
            doc.Delete();
            Assert.Null(wfSqlManager.DataStore.Select<wfAccept>(doc.id));
            // Only the line of the other document, label 1100003, is left.
            Assert.Equal(new long[] { 1100003 }, All<wfAcceptNomenclature>().Select(n => n.number));
        }
    }
}
