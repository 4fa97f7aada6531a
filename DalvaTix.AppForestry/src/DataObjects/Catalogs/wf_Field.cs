/*
 * Field records owned by a subdivision, holding quarter, section and field names, total and used
 * area, and two child collections that link each field to quarter and section catalog entries. The
 * child rows wfFieldQuarter and wfFieldSection store only an id and look up the catalog object in
 * the store on each read.
 */
using System.Runtime.CompilerServices;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_Field", Owner = typeof(wfSubDivision), UseCache = true)]
    [Exchange(Import = true, Export = false)]
    public class wfField : wfCatalogExt
    {
        [Field]
        public string quarter_name
        {
            get;
            set;
        }

        [Field]
        public string section_name
        {
            get;
            set;
        }

        [Field]
        public string field_name
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only aliases of quarter_name and section_name, kept out of XML so the values are
        /// not serialized twice.
        /// </summary>
        [XmlIgnore] public string quarter_number { get { return quarter_name; } }
        [XmlIgnore] public string stand { get { return section_name; } }

        /// <summary>
        /// Precision 8 with scale 2 allows six digits before the decimal point, for example
        /// 123456.78.
        /// </summary>
        [Field(Precision=8, Scale = 2)]
        public decimal total_area
        {
            get;
            set;
        }

        [Field(Precision = 8, Scale = 2)]
        public decimal used_area
        {
            get;
            set;
        }

        /// <summary>
        /// Children are wfFieldQuarter rows whose parent_id equals this id; Autofill loads them
        /// with the parent and CascadeDelete removes them with it.
        /// </summary>
        [Reference(typeof(wfFieldQuarter), "parent_id", ReferencedField = "id", CascadeDelete= true, Autofill=true)]
        public wfFieldQuarter[] quarters
        {
            get;
            set;
        }

        [Reference(typeof(wfFieldSection), "parent_id", ReferencedField = "id", CascadeDelete = true, Autofill = true)]
        public wfFieldSection[] sections
        {
            get;
            set;
        }
    }

    [Entity(NameInStore = "wf_FieldQuarter")]
    public class wfFieldQuarter : wfCatalogChild
    {
        [Field]
        public int quarter_id
        {
            get;
            set;
        }

        [XmlIgnore]
        public wfQuarter quarter
        {
            get { return Systems.wfSqlManager.DataStore.Select<wfQuarter>(this.quarter_id); }
            // The setter needs a non-null quarter because it reads value.id.
            set { this.quarter_id = value.id; }
        }
    }

    [Entity(NameInStore = "wf_FieldSection")]
    public class wfFieldSection : wfCatalogChild
    {
        [Field]
        public int section_id
        {
            get;
            set;
        }

        [XmlIgnore]
        public wfSection section
        {
            get { return Systems.wfSqlManager.DataStore.Select<wfSection>(this.section_id); }
            set { this.section_id = value.id; }
        }
    }
}
