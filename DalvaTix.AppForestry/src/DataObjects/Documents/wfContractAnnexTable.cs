/*
 * Stores one line of a contract annex as a row of wf_ContractAnnexTable, with integer ids for
 * production, breed, sort and delivery terms plus decimal length, diameter, volume, price and
 * total cost. Each related-object property queries wfSqlManager.DataStore on every get, so nothing
 * is cached. Each setter stores only the id. These properties are XmlIgnore, so XML serialization
 * carries only the ids.
 */
using System;
using System.Linq;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [Entity(NameInStore = "wf_ContractAnnexTable")]
    public class wfContractAnnexTable : wfDocumentTable
    {
        public wfContractAnnexTable()
            : base()
        {

        }
        [Field]
        public Int32 production_id { get; set; }
        
        [XmlIgnore]
        public wfProduction production
        {
            // Reading this in a loop issues one store lookup per access, so repeated use should
            // hold the returned object.
            get { return wfSqlManager.DataStore.Select<wfProduction>((object)production_id); }
            // Only the id is copied, and a null value throws NullReferenceException here.
            set { production_id = value.id; }
        }

        [Field]
        public Int32 breed_id { get; set; }

        [XmlIgnore]
        public wfBreed breed
        {
            get { return wfSqlManager.DataStore.Select<wfBreed>((object)breed_id); }
            set { breed_id = value.id; }
        }

        [Field]
        public Int32 sort_id { get; set; }
        [XmlIgnore]
        public wfSort sort
        {
            get
            {
                // Unlike the other lookups, a missing sort row yields wfSort.NullValue rather than
                // Select's raw result.
                return wfSqlManager.DataStore.Select<wfSort>((object)sort_id) ?? wfSort.NullValue;
            }
            set { sort_id = value.id; }
        }

        [Field(Precision = 10, Scale = 2)]
        public Decimal length { get; set; }

        [Field(Precision = 10, Scale = 0)]
        public Decimal diameter { get; set; }

        [Field(Precision = 10, Scale = 4)]
        public Decimal volume { get; set; }

        [Field]
        public Int32 delivery_terms_id { get; set; }

        [XmlIgnore]
        public wfDeliveryTerm delivery_terms
        {
            get { return  wfSqlManager.DataStore.Select<wfDeliveryTerm>((object)delivery_terms_id); }
            set { delivery_terms_id = value.id; }
        }

        [Field(Precision = 10, Scale = 2)]
        public Decimal price { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public Decimal total_cost { get; set; }

    }
}
