/*
 * Master field catalog owned by a subdivision and numbered by field_num and path_num. It links to
 * a person by id and to quarters through wfMasterFieldQuarter child rows, which are filled and
 * deleted together with the parent.
 */
using System.Runtime.CompilerServices;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_MasterField", Owner = typeof(wfSubDivision))]
    public class wfMasterField : wfCatalogExt
    {
        [Field]
        public int field_num
        {
            get;
            set;
        }

        [Field]
        public int path_num
        {
            get;
            set;
        }

        [XmlIgnore]
        public wfPerson person
        {
            // The getter looks the person up by person_id on every read. The setter stores only
            // value.id, so a null value throws.
            get { return Systems.wfSqlManager.DataStore.Select<wfPerson>(this.person_id); }
            set { this.person_id = value.id; }
        }

        [Field]
        public int person_id
        {
            get;
            set;
        }

        [Reference(typeof(wfMasterFieldQuarter), "parent_id", ReferencedField = "id", CascadeDelete = true, Autofill = true)]
        public wfMasterFieldQuarter[] quarters
        {
            get;
            set;
        }      
    }

    [Entity(NameInStore = "wf_MasterFieldQuarter")]
    public class wfMasterFieldQuarter : wfCatalogChild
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
            // Resolves the quarter from the store by quarter_id on each read instead of holding
            // the object.
            get { return Systems.wfSqlManager.DataStore.Select<wfQuarter>(this.quarter_id); }
            set { this.quarter_id = value.id; }
        }
    }
}
