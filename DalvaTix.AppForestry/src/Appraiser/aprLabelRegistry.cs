/*
 * Keeps a stored record for each tree label handed out during appraisal, holding the place, cut
 * type, years, breed, diameter, height class and quality of the marked tree. Entries are built
 * from a tree-marking document plus one of its lines, and the label number serves as both id and
 * name. CheckLabel treats a number as available only if no used range and no existing entry covers
 * it. Reference properties fetch catalog objects from the data store on demand and store only
 * their ids.
 */
namespace DalvaTix.AppForestry.Appraiser
{
    using OpenNETCF.ORM;
    using System.Linq;
    using System.Xml.Serialization;
    using DalvaTix.AppForestry.DataObjects;
    using DalvaTix.AppForestry.DataObjects.Catalogs;
    using DalvaTix.AppForestry.Systems;

    /// <summary>
    /// Mapped to the apr_LabelRegistry table and marked for import and export; each row stands for
    /// one label.
    /// </summary>
    [Exchange(Import=true, Export=true), Entity(NameInStore="apr_LabelRegistry")]
    public class aprLabelRegistry : wfCatalog
    {
        private int _pda_id;
        private int _subdivision_id;
        private int _field_id;
        private int _breed_id;
        private decimal _diameter;
        private aprQuality _quality;
        private int _height_class_id;
        private int _appraising_year;
        private int _year_of_use;
        private int _cut_type_id;

        public aprLabelRegistry()
        {
            // -1 marks every reference id and year as not set; quality defaults to FireWood and
            // diameter to zero.
            this._year_of_use = -1;
            this._appraising_year = -1;
            this._cut_type_id = -1;
            this._pda_id = -1;
            this._subdivision_id = -1;
            this._field_id = -1;
            this._height_class_id = -1;
            this._breed_id = -1;
            base.id = -1;
            this._quality = aprQuality.FireWood;
            this._diameter = 0M;
            base.name = "";
        }

        /// <summary>
        /// Copies location, cut type and years from the document and the tree details from the
        /// line, so one entry records one marked tree's label.
        /// </summary>
        public aprLabelRegistry(aprTreeMarking doc, aprTreeMarkingTable line)
        {
            this._pda_id = doc.pda_id;
            this._subdivision_id = doc.subdivision_id;
            this._field_id = doc.field_id;
            this._cut_type_id = doc.cut_type_id;
            this._appraising_year = doc.appraising_year;
            this._year_of_use = doc.year_of_use;
            base.id = line.label_id;
            // The name is the label zero-padded to nine digits, e.g. label 1234 gives "000001234".
            base.name = line.label_id.ToString("D9");
            this._breed_id = line.breed_id;
            this._diameter = line.diameter;
            this._height_class_id = line.height_class_id;
            this._quality = line.quality;
        }

        /// <summary>
        /// A number is free only when it lies in no used_labels range, ends inclusive, and no
        /// registry entry already has it as its key.
        /// </summary>
        public static bool CheckLabel(int num)
        {
            if (wfSystem.myPDA.used_labels.FirstOrDefault<wfPdaUsedLabels>(ul => (ul.label_from <= num) && (num <= ul.label_to)) != null)
            {
                return false;
            }
            // The entry's id is the label number, so this key lookup finds labels already
            // registered in the store.
            return (wfSqlManager.DataStore.Select<aprLabelRegistry>(num, false) == null);
        }

        [Field]
        [XmlIgnore]
        public aprQuality quality
        {
            get =>
                this._quality;
            set =>
                this._quality = value;
        }

        /// <summary>
        /// Integer view of quality; casting an undefined int to the enum is accepted without any
        /// check.
        /// </summary>
        public int quality_id
        {
            get =>
                ((int) this.quality);
            set =>
                this.quality = (aprQuality) value;
        }

        /// <summary>
        /// Precision 10 with scale 0 maps the diameter to a whole-number column.
        /// </summary>
        [Field(Precision=10, Scale=0)]
        public decimal diameter
        {
            get =>
                this._diameter;
            set =>
                this._diameter = value;
        }

        [Field]
        public int pda_id
        {
            get =>
                this._pda_id;
            set =>
                this._pda_id = value;
        }

        /// <summary>
        /// Each read queries the store again by subdivision_id; assigning keeps only the given
        /// object's id.
        /// </summary>
        [XmlIgnore]
        public wfSubDivision subdivision
        {
            get =>
                wfSqlManager.DataStore.Select<wfSubDivision>(this.subdivision_id);
            set =>
                this.subdivision_id = value.id;
        }

        [Field]
        public int subdivision_id
        {
            get =>
                this._subdivision_id;
            set =>
                this._subdivision_id = value;
        }

        [Field]
        public int year_of_use
        {
            get =>
                this._year_of_use;
            set =>
                this._year_of_use = value;
        }

        [Field]
        public int field_id
        {
            get =>
                this._field_id;
            set =>
                this._field_id = value;
        }

        [Field]
        public int appraising_year
        {
            get =>
                this._appraising_year;
            set =>
                this._appraising_year = value;
        }

        [XmlIgnore]
        public wfField field
        {
            // Same pattern as subdivision, except the second Select argument is passed explicitly
            // as false.
            get =>
                wfSqlManager.DataStore.Select<wfField>(this.field_id, false);
            set =>
                this.field_id = value.id;
        }

        [XmlIgnore]
        public wfHeightClass height_class
        {
            get =>
                wfSqlManager.DataStore.Select<wfHeightClass>(this.height_class_id);
            set =>
                this.height_class_id = value.id;
        }

        [Field]
        public int height_class_id
        {
            get =>
                this._height_class_id;
            set =>
                this._height_class_id = value;
        }

        [Field]
        public int cut_type_id
        {
            get =>
                this._cut_type_id;
            set =>
                this._cut_type_id = value;
        }

        [XmlIgnore]
        public wfCutType cut_type
        {
            get =>
                wfSqlManager.DataStore.Select<wfCutType>(this.cut_type_id);
            set =>
                this.cut_type_id = value.id;
        }

        [XmlIgnore]
        public wfBreed breed
        {
            get =>
                wfSqlManager.DataStore.Select<wfBreed>(this.breed_id);
            set =>
                this.breed_id = value.id;
        }

        [Field]
        public int breed_id
        {
            get =>
                this._breed_id;
            set =>
                this._breed_id = value;
        }
    }
}
