/*
 * Holds a logging ticket as a cached record in the wf_WoodTicket table, which comes in by import
 * and is never exported. The cut type and subdivision are kept as ids, and their objects are read
 * from the store each time they are asked for. Both dates are kept as DateTime in the store and
 * pass through XML as formatted strings. The plot rows hang off the ticket through their parent_id
 * and are loaded and deleted along with it.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents
{
    using System;
    using OpenNETCF.ORM;
    using DalvaTix.AppForestry.Helpers;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.DataObjects.Catalogs;
    using System.Xml.Serialization;

    [Entity(NameInStore = "wf_WoodTicket", UseCache = true)]
    [Exchange(Export = false, Import = true)]
    public class wfWoodTicket : wfDocument
    {
        private string _ticket_num;
        [Field]
        public String ticket_num
        {
            get { return this._ticket_num; }
            set { this._ticket_num = value; }
        }

        /// <summary>
        /// A value of 0 means no cut type has been set yet.
        /// </summary>
        private int _cut_type_id = 0;
        [Field]
        public int cut_type_id
        {
            get { return this._cut_type_id; }
            set { this._cut_type_id = value; }
        }
        [XmlIgnore]
        public wfCutType cut_type
        {
            get
            {
                // Each read runs a new store lookup and keeps nothing, so every call to cut_name
                // also queries the store.
                return  wfSqlManager.DataStore.Select<wfCutType>(this.cut_type_id);
            }
            set
            {
                this.cut_type_id = value.id;
            }
        }
        [XmlIgnore]
        public String cut_name
        {
            get
            {
                wfCutType cut_type = this.cut_type;
                // A missing cut type gives an empty string, not null, so callers can show the name
                // as it is.
                return cut_type != null ? cut_type.name : "";
            }
        }

        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public int subdivision_id { get; set; }
        [XmlIgnore]
        public wfSubDivision subdivision
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfSubDivision>(this.subdivision_id);
            }
            set
            {
                this.subdivision_id = value.id;
            }
        }
        [XmlIgnore]
        public wfDivision division
        {
            get
            {
                // Reads the subdivision again and casts its owner to wfDivision.
                return (wfDivision)this.subdivision.owner;
            }
        }

        /// <summary>
        /// XML carries only this string form, because date_from itself is excluded from XML. The
        /// getter formats through DateTimeHelper and the setter parses through StringHelper.
        /// </summary>
        [XmlElement("date_from")]
        public string xml_date_from
        {
            get { return DateTimeHelper.DateTimeFormat(date_from); }
            set { date_from = StringHelper.DateTimeFormat(value); }
        }

        // Использую переменную __date_from вместо date_from, т.к.
        // date_from располагается в базовом классе и назначение 
        // значения (от прошлого владельца) не очищается. 
        private DateTime __date_from = new DateTime(1900, 1, 1);
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        [XmlIgnore]
        public DateTime date_from
        {
            get { return this.__date_from; }
            set { this.__date_from = value; }
        }

        /// <summary>
        /// Works like xml_date_from, for date_to.
        /// </summary>
        [XmlElement("date_to")]
        public string xml_date_to
        {
            get { return DateTimeHelper.DateTimeFormat(date_to); }
            set { date_to = StringHelper.DateTimeFormat(value); }
        }

        // Использую переменную __date_to вместо date_to, т.к.
        // date_to располагается в базовом классе и назначение 
        // значения (от прошлого владельца) не очищается. 
        private DateTime __date_to = new DateTime(1900, 1, 1);
        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public DateTime date_to
        {
            get { return this.__date_to; }
            set { this.__date_to = value; }
        }

        private wfWoodTicketField[] _woodticket_fields;
        /// <summary>
        /// The ORM fills this array when it loads the ticket, taking the rows whose parent_id
        /// equals the ticket's id, and it deletes those rows when the ticket is deleted.
        /// </summary>
        [Reference(typeof(wfWoodTicketField), "parent_id",
            Autofill = true, CascadeDelete = true,
            ReferencedField = "id")]
        public wfWoodTicketField[] woodticket_fields
        {
            get { return this._woodticket_fields; }
            set { this._woodticket_fields = value; }
        }

        public override string ToString()
        {
            // Uses docdate from the base class, not date_from. For example, ticket_num 125 gives
            // "ЛК № 125 вiд" followed by docdate as day.month.year.
            return string.Format("ЛК № {0} вiд {1:dd.MM.yyyy}", this.ticket_num, this.docdate);
        }
    }
}
