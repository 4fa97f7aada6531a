/*
 * Maps the wf_ContractAnnex document, which holds the ids of a division, a partner and a contract.
 * Each navigation getter queries wfSqlManager.DataStore again on every read, and each setter
 * copies only the assigned object's id. The annex's shipment lines are wfContractAnnexTable rows
 * linked to it through parent_id.
 */
using System.Linq;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [Entity(NameInStore = "wf_ContractAnnex")]
    public class wfContractAnnex : wfDocument
    {
        [Field]
        public int division_id { get; set; }
        [XmlIgnore]
        public wfDivision division
        {
            get { return wfSqlManager.DataStore.Select<wfDivision>(division_id); }
            // Assigning null throws a NullReferenceException because value.id is read directly.
            set { division_id = value.id; }
        }

        [Field]
        public int partner_id { get; set; }
        [XmlIgnore]
        public wfPartner partner
        {
            get { return wfSqlManager.DataStore.Select<wfPartner>(partner_id); }
            set { partner_id = value.id; }
        }

        [Field]
        public int contract_id { get; set; }
        [XmlIgnore]
        public wfContract contract
        {
            get { return wfSqlManager.DataStore.Select<wfContract>(contract_id); }
            set { contract_id = value.id; }
        }
        /// <summary>
        /// Filled from wfContractAnnexTable rows whose parent_id equals this annex's id, and
        /// deleted together with it.
        /// </summary>
        [Reference(typeof(wfContractAnnexTable), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfContractAnnexTable[] shipment { get; set; }
    }
}
