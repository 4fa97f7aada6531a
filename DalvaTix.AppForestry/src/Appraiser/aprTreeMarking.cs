/*
 * Defines a tree-marking document whose rows each carry one label, and takes it through creation,
 * posting and printing. CreateDoc runs a two-step wizard made of a header form and a line form. It
 * saves the document between the two forms and deletes it if the user backs out while it has no
 * rows. Add fills each row's breed, diameter, height class and quality from the label registry
 * before the base add. Save posts the document in order: it checks numbering order and every
 * label, writes one registry entry per row, marks the document closed, updates it and registers it
 * for exchange, removing the registry entries again if any step fails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Exchange;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.Appraiser
{
    /// <summary>
    /// Rows live in apr_TreeMarking, which the numbering check in Save also queries directly.
    /// </summary>
    [Entity(NameInStore = "apr_TreeMarking")]
    [Exchange(Import = true, Export = true)]
    public class aprTreeMarking : wfOperation
    {
        private int _appraising_year;
        private int _year_of_use;
        private int _field_id;
        private int _cut_type_id;
        private aprTreeMarkingTable[] _labels;

        [Field]
        public int appraising_year { get { return _appraising_year; } set { _appraising_year = value; } }

        [Field]
        public int year_of_use { get { return _year_of_use; } set { _year_of_use = value; } }

        [Field]
        public int field_id { get { return _field_id; } set { _field_id = value; } }

        [XmlIgnore]
        public wfField field { get { return wfSqlManager.DataStore.Select<wfField>(field_id, false); } set { field_id = value.id; } }

        [Field]
        public int cut_type_id { get { return _cut_type_id; } set { _cut_type_id = value; } }

        [XmlIgnore]
        public wfCutType cut_type { get { return wfSqlManager.DataStore.Select<wfCutType>(cut_type_id); } set { cut_type_id = value.id; } }

        /// <summary>
        /// Filled from apr_TreeMarkingTable rows whose parent_id equals this document's id, and
        /// those rows are deleted together with the document.
        /// </summary>
        [Reference(typeof(aprTreeMarkingTable), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public aprTreeMarkingTable[] labels { get { return _labels; } set { _labels = value; } }

        public override string ToString()
        {
            // Shows the document number and the date as day.month.year hours:minutes.
            return string.Format("Маркування № {0} вiд {1:dd.MM.yyyy HH:mm}", docnum, docdate);
        }

        public static aprTreeMarking CreateDoc()
        {
            aprTreeMarking atm = new aprTreeMarking()
            {
                 appraising_year = -1
                ,closed = false
                ,create_date = DateTime.Now
                ,create_version = wfSystem.Version.ToString()
                ,cut_type_id = -1
                ,docdate = DateTime.Now
                ,field_id = -1
                ,labels = new aprTreeMarkingTable[] { }
                ,marked = false
                ,person_id = wfSystem.myUser.person_id
                ,pda_id = wfSystem.myPDA.id
                ,subdivision_id = wfSystem.mySubDivision.id
                ,year_of_use = -1
            };
            // The id is taken from the PDA's next document number for this type before
            // GenerateDocnum runs.
            atm.id = wfSystem.myPDA.getNextDocNum(typeof(aprTreeMarking));
            atm.GenerateDocnum();

            // Wizard state: 1 is the header form and 2 the line form. OK moves forward and any
            // other result moves back, so the loop ends at 3 when both forms were accepted and at
            // 0 when the header was cancelled. Cancelling the line form returns to the header.
            int step = 1;
            while (0 < step && step < 3)
            {
                switch (step)
                {
                    case 1:
                        aprTMHeadForm f1 = new aprTMHeadForm(atm);
                        if (f1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            step++;
                        else
                            step--;
                        f1.Dispose();
                        break;
                    case 2:
                        // The document is saved every time step 2 is entered, before the line form
                        // receives it.
                        atm.Save();
                        aprTMLineForm f2 = new aprTMLineForm(atm,null);
                        if (f2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            step++;
                        else
                            step--;
                        f2.Dispose();
                        break;
                }
            }
            if (step > 0)
                return atm;
            else
            {
                // Only a document with no rows is deleted on cancel; one that already has rows
                // stays stored even though null is returned.
                if (atm.labels.Length == 0)
                    atm.Delete();
                return null;
            }
        }

        public override void Add()
        {
            // watch for apr_LabelRegistry and apply settings
            foreach (aprTreeMarkingTable line in this.labels)
            {
                // Rows whose label has no registry entry keep the values already on them.
                aprLabelRegistry alr = wfSqlManager.DataStore.Select<aprLabelRegistry>(line.label_id);
                if (alr != null)
                {
                    line.breed_id = alr.breed_id;
                    line.diameter = alr.diameter;
                    line.height_class_id = alr.height_class_id;
                    line.quality = alr.quality;
                }
            }

            base.Add();
        }

        public override void Save(bool register)
        {
            // A closed document is left untouched.
            if (this.closed) return;

            // Posting must follow id order. If the highest closed id is 12, a document with id 10
            // or 12 is rejected and one with id 13 passes. When the result is not an int, for
            // example when nothing is closed yet, the check is skipped.
            object oMaxId = wfSqlManager.DataStore.ExecuteScalar("select max(id) from apr_TreeMarking where closed = 1");
            if (oMaxId is int && (int)oMaxId >= this.id)
                throw new Exception("Порушена нумерацiя документiв");

            if (this.labels == null || this.labels.Length == 0)
            {
                // If ShowYesCancel returns true, an exception stops posting with nothing written.
                // Otherwise the empty document is deleted and the method returns without closing
                // it.
                if (MessageBoxEx.ShowYesCancel("Документ пустий ...", "Продовжити", "Видалити"))
                    throw new Exception("Неможливо провести порожнiй документ!");
                this.Delete();
            }
            else
            {
                // barcode check
                foreach (aprTreeMarkingTable mark in labels)
                {
                    // Every label is checked before any registry entry is written, so one used
                    // label rejects the whole document; D9 pads label 1234 to 000001234.
                    if (!aprLabelRegistry.CheckLabel(mark.label_id))
                        throw new Exception(String.Format("Неможливо провести документ - бирка за № {0:D9} вже використана!", mark.label_id));
                }
                // Holds the registry entries written so far, so the catch block removes exactly
                // those.
                List<aprLabelRegistry> savedRegistry = new List<aprLabelRegistry>();
                try
                {
                    // save all marks to registry
                    foreach (aprTreeMarkingTable mark in labels)
                    {
                        aprLabelRegistry registry = new aprLabelRegistry(this, mark);
                        registry.Save(true);
                        savedRegistry.Add(registry);
                    }

                    // close doc and save to database
                    this.docdate = DateTime.Now;
                    this.user_id = wfSystem.myUser.id;
                    this.person_id = wfSystem.myUser.person_id;
                    // closed is set before Update so that the stored row is written as closed.
                    this.closed = true;
                    wfSqlManager.DataStore.Update(this);

                    // Registration for exchange happens only after the update has succeeded.
                    wfExchange.Register(this);
                }
                catch (Exception ex)
                {
                    // On failure the registry entries written here are removed, the in-memory flag is reset and the error passed on.
                    foreach (aprLabelRegistry saved in savedRegistry)
                        wfSqlManager.DataStore.Delete(saved);
                    this.closed = false;
                    throw ex;
                }
            }
        }

        public override void Print()
        {
            wfPrinterManager.TreeMarkingPrint(this);
        }
    }

    /// <summary>
    /// One label row of a marking document, linked to it through parent_id as declared on
    /// aprTreeMarking.labels.
    /// </summary>
    [Entity(NameInStore = "apr_TreeMarkingTable")]
    public class aprTreeMarkingTable : wfDocumentTable
    {
        private int _label_id;
        private int _breed_id;
        private decimal _diameter;
        private aprQuality _quality;
        private int _height_class_id;

        [Field]
        public int label_id { get { return _label_id; } set { _label_id = value; } }

        /// <summary>
        /// Breed, diameter, quality and height class are stored but skipped by XML serialization;
        /// among this class's own properties only label_id goes into XML.
        /// </summary>
        [Field, XmlIgnore]
        public int breed_id { get { return _breed_id; } set { _breed_id = value; } }

        [XmlIgnore]
        public wfBreed breed { get { return wfSqlManager.DataStore.Select<wfBreed>(breed_id); } set { breed_id = value.id; } }

        /// <summary>
        /// Declared to the store with precision 10 and scale 0, so no fractional digits are kept.
        /// </summary>
        [XmlIgnore, Field(Precision = 10, Scale = 0)]
        public decimal diameter { get { return _diameter; } set { _diameter = value; } }

        [XmlIgnore, Field]
        public aprQuality quality { get { return _quality; } set { _quality = value; } }

        /// <summary>
        /// Integer view of quality; the setter casts any int to aprQuality without a range check.
        /// </summary>
        [XmlIgnore]
        public int quality_id { get { return (int)quality; } set { quality = (aprQuality)value; } }

        [XmlIgnore]
        public string quality_name
        {
            get
            {
                // The three named qualities each get a display text. Any other value, including an
                // unnamed int set through quality_id, yields an empty string.
                switch (quality)
                {
                    case aprQuality.Business:
                        return "Дiлове";
                    case aprQuality.Medium:
                        return "Пiвдiлове";
                    case aprQuality.FireWood:
                        return "Дров'яне";
                    default:
                        return "";
            }
            }
        }

        [XmlIgnore, Field]
        public int height_class_id { get { return _height_class_id; } set { _height_class_id = value; } }

        [XmlIgnore]
        public wfHeightClass height_class { get { return wfSqlManager.DataStore.Select<wfHeightClass>(height_class_id); } set { height_class_id = value.id; } }
    }
}
