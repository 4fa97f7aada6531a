/*
 * Holds one plot row of a logging ticket in the wf_WoodTicketField table: a field, a master field,
 * the area and the volume. The linked field, master field and parent ticket are kept as ids and
 * read from the store each time they are asked for.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
    using OpenNETCF.ORM;
    using DalvaTix.AppForestry.DataObjects.Catalogs;
    using DalvaTix.AppForestry.Systems;
    using System.Xml.Serialization;

    [Entity(NameInStore = "wf_WoodTicketField")]
    public class wfWoodTicketField : wfDocumentTable
    {
        [Field]
        public int field_id { get; set; }
        [XmlIgnore]
        public wfField field
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfField>(this.field_id);
            }
            set
            {
                this.field_id = value.id;
            }
        }

        [Field]
        public int master_field_id { get; set; }
        [XmlIgnore]
        public wfMasterField master_field
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfMasterField>(this.master_field_id, false);
            }
            set
            {
                this.master_field_id = value.id;
            }
        }

        /// <summary>
        /// The area allows up to 8 digits, 2 of them after the point, so 123456.78 is the largest
        /// value.
        /// </summary>
        [Field(Precision=8,Scale=2)]
        public decimal area { get; set; }
        /// <summary>
        /// A scale of 0 keeps the volume as a whole number of up to 10 digits.
        /// </summary>
        [Field(Precision=10,Scale=0)]
        public decimal volume { get; set; }

        /// <summary>
        /// Рядок належить документу (лісорубному квитку)
        /// </summary>
        [XmlIgnore]
        public Objects.Enumerations.ParentType parenttype { get { return Objects.Enumerations.ParentType.DOC; } }

        /// <summary>
        /// Родительский документ
        /// </summary>
        [XmlIgnore]
        public wfWoodTicket parent
        {
            get
            {
                // Uses the same parent_id that the ticket's woodticket_fields reference matches
                // on.
                return wfSqlManager.DataStore.Select<wfWoodTicket>(this.parent_id, false);
            }
        }
    }
}
