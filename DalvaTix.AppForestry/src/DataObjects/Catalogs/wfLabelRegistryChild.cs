/*
 * Holds the registry state of a label as set by one document line: the label number, measurements
 * copied from a nomenclature line, and the number and class name of the source document. Rows live
 * in wf_LabelRegistryChild under a Guid key, and batchItem rows hang off that key and are filled
 * in and deleted along with it. Catalog links (breed, production, sort, diameter group, height
 * class) are kept as int ids, with -1 meaning none, and each property read resolves them through a
 * data store query. For XML, the date and flag are sent through string wrappers and most ids and
 * links are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.ORM;
using System.Xml;
using System.Xml.Serialization;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_LabelRegistryChild")]
    public class wfLabelRegistryChild : wfDataObject
    {
        private DateTime __reg_datetime = new DateTime(1900, 1, 1);

        [XmlIgnore]
        [Field(IsPrimaryKey = true)]
        public Guid id { get; set; }

        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        [XmlIgnore]
        public long parent_id { get; set; }
        [Field(SearchOrder = FieldSearchOrder.Descending)]
        [XmlIgnore]
        public DateTime reg_datetime
        {
            get
            {
                return __reg_datetime;
            }
            set
            {
                __reg_datetime = value;
            }
        }

        [XmlElement("reg_datetime")]
        public string xml_reg_datetime { get { return Helpers.DateTimeHelper.DateTimeFormat(reg_datetime); } set { reg_datetime = Helpers.StringHelper.DateTimeFormat(value); } }

        [XmlElement("marked")]
        public string xml_marked { get { return this.marked ? "1" : "0"; } set { this.marked = value == "1"; } }

        [Field]
        [XmlIgnore]
        public bool marked { get; set; }

        [Field]
        public int breed_id { get; set; }
        [XmlIgnore]
        public wfBreed breed
        {
            get
            {
                return Systems.wfSqlManager.DataStore.Select<wfBreed>(this.breed_id);
            }
            set
            {
                this.breed_id = value.id;
            }
        }

        [Field]
        public int production_id { get; set; }
        [XmlIgnore]
        public wfProduction production
        {
            get
            {
                return Systems.wfSqlManager.DataStore.Select<wfProduction>(this.production_id);
            }
            set
            {
                this.production_id = value.id;
            }
        }

        [Field]
        public int sort_id { get; set; }
        [XmlIgnore]
        public wfSort sort
        {
            get
            {
                // Unlike the other links, a missing sort row gives wfSort.NullValue instead of
                // null.
                return Systems.wfSqlManager.DataStore.Select<wfSort>(this.sort_id) ?? wfSort.NullValue;
            }
            set
            {
                this.sort_id = value.id;
            }
        }

        [Field(Precision = 10, Scale = 4)]
        public decimal volume { get; set; }
        [Field(Precision = 10, Scale = 4)]
        public decimal stack_volume { get; set; }
        [Field(Precision = 10, Scale = 2)]
        public decimal length { get; set; }
        [Field(Precision = 10, Scale = 0)]
        public decimal diameter { get; set; }

        [Field]
        public int diameter_group_id { get; set; }
        [XmlIgnore]
        public wfDiameterGroup diameter_group
        {
            get
            {
                return Systems.wfSqlManager.DataStore.Select<wfDiameterGroup>(this.diameter_group_id);
            }
            set
            {
                this.diameter_group_id = value.id;
            }
        }

        [Field(Precision = 10, Scale = 2)]
        public decimal height { get; set; }
        [Field(Precision = 10, Scale = 2)]
        public decimal width { get; set; }
        [Field(Precision = 10, Scale = 3)]
        public decimal koef { get; set; }

        [Field]
        public int height_class_id { get; set; }
        [XmlIgnore]
        public wfHeightClass height_class
        {
            get
            {
                return Systems.wfSqlManager.DataStore.Select<wfHeightClass>(this.height_class_id);
            }
            set
            {
                this.height_class_id = value.id;
            }
        }

        [Field]
        [XmlIgnore]
        public Objects.Enumerations.wfProductionStatus status { get; set; }

        /// <summary>
        /// The int is cast with no range check, so a number outside wfProductionStatus is kept as
        /// it is.
        /// </summary>
        public int status_id { get { return (int)this.status; } set { this.status = (Objects.Enumerations.wfProductionStatus)value; } }

        [Field(Length = 15, SearchOrder = FieldSearchOrder.Ascending)]
        public string docnum { get; set; }

        [Field]
        public string doctype { get; set; }

        [Field(Precision = 10, Scale = 4)]
        public decimal delta_volume { get; set; }

        /// <summary>
        /// Child rows whose parent_id equals this row's Guid id are loaded automatically and
        /// deleted with this row.
        /// </summary>
        [Reference(typeof(batchItem), "parent_id", CascadeDelete = true, Autofill = true, ReferencedField = "id")]
        public batchItem[] batch { get; set; }

        [XmlIgnore]
        public DalvaTix.AppForestry.Objects.Enumerations.wfTypeProduction AccountingTypeEnum
        {
            get
            {
                // The checks run in this order and the first match wins. A row with width > 0 is
                // Stack even if it has batch items. With width 0 and height_class_id 5 it is Whip.
                // With width 0, height_class_id -1 and two batch items it is Package. A
                // default-built row is Assortment.
                if (width > 0)
                {
                    return DalvaTix.AppForestry.Objects.Enumerations.wfTypeProduction.Stack;
                }
                else if (height_class_id != -1)
                {
                    return DalvaTix.AppForestry.Objects.Enumerations.wfTypeProduction.Whip;
                }
                else if (batch != null && batch.Any())
                {
                    return DalvaTix.AppForestry.Objects.Enumerations.wfTypeProduction.Package;
                }
                return DalvaTix.AppForestry.Objects.Enumerations.wfTypeProduction.Assortment;
            }
        }

        public wfLabelRegistryChild()
        {
            // A new Guid is assigned here. The -1 ids mark missing catalog links, which
            // AccountingTypeEnum relies on for height_class_id. koef starts at 1 so the division
            // in RecalculateThis has a non-zero divisor.
            if (this.id == Guid.Empty) this.id = Guid.NewGuid();
            this.parent_id = this.height_class_id = this.diameter_group_id = this.sort_id = this.production_id = this.breed_id = -1;
            this.koef = 1;
            this.status = Objects.Enumerations.wfProductionStatus.Standart;
            this.reg_datetime = new DateTime(1900, 1, 1);
        }
        public wfLabelRegistryChild(Documents.wfDocument doc, Documents.wfNomenclature source_line)
        {
            // Batch lines reuse registry_id as the key, so the row lines up with the batchItem
            // rows that point at that Guid through parent_id. Other lines get a new Guid.
            if (source_line.IsBatch) this.id = source_line.registry_id;
            else this.id = Guid.NewGuid();
            // parent_id is the label number, taken from the line's number.
            this.parent_id = source_line.number;
            this.reg_datetime = doc.docdate;
            this.breed_id = source_line.breed_id;
            this.production_id = source_line.production_id;
            this.sort_id = source_line.sort_id;

            this.volume = source_line.volume;
            this.stack_volume = source_line.stack_volume;
            this.length = source_line.length;
            this.diameter = source_line.diameter;
            this.diameter_group_id = source_line.diameter_group_id;
            this.height = source_line.height;
            this.width = source_line.width;
            this.koef = source_line.koef;
            this.height_class_id = source_line.height_class_id;
            this.status = source_line.status;
            this.docnum = doc.docnum;
            // doctype stores the runtime class name of the document, for example wfAccept, which
            // wfLabelHistory maps to a caption and an operation.
            this.doctype = doc.GetType().Name;
        }

        public override void Delete()
        {
            // Deletes every row with the same label and reg_datetime, not only this id. Rows from
            // other documents dated exactly the same are removed too.
            Delete(this.parent_id, this.reg_datetime);
        }
        internal static void Delete(long parent_id, DateTime reg_datetime)
        {
            Systems.wfSqlManager.DataStore.Delete<wfLabelRegistryChild>(
                new FilterCondition("parent_id", parent_id), new FilterCondition("reg_datetime", reg_datetime));
        }
        internal static void Delete(long parent_id, string docnum, string doctype)
        {
            // Removes a label's rows created by one document, matched on its number and class name
            // together.
            Systems.wfSqlManager.DataStore.Delete<wfLabelRegistryChild>(
                new FilterCondition("parent_id", parent_id), new FilterCondition("docnum", docnum), new FilterCondition("doctype", doctype));
        }

        public wfLabelRegistryChild RecalculateThis()
        {
            // Recomputes stack geometry from volume. height 0 becomes 1, then height is kept at
            // 0.1 or more. koef and width must be non-zero or the division throws. For example,
            // volume 6, koef 0.75, width 2, height 1 gives stack_volume 8, length 8/1/2 = 4, and
            // then height 8/4/2 = 1. Length and height are both kept at 0.1 or more.
            if (height == 0) height = 1;
            height = Math.Max(height, 0.1M);
            stack_volume = Systems.wfMath.Round(volume / koef, 3);
            length = Math.Max(Systems.wfMath.Round(stack_volume / height / width, 2), 0.1M);
            height = Math.Max(Systems.wfMath.Round(stack_volume / length / width, 2), 0.1M);

            return this;
        }

        private System.Xml.XmlElement GetElement(string xml)
        {
            // Parses the string as a whole XML document and returns its root. Malformed text
            // throws XmlException.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        public bool CheckEN()
        {
            // Each access to production and breed queries the store again. Both ids must resolve,
            // or the member access throws.
            if (this.production.FlagEN && this.breed.FlagEN)
                return true;
            // A stack product also passes when its breed has no parent, whatever the flags say.
            if(this.production.type == Objects.Enumerations.wfTypeProduction.Stack && this.breed.parent==null)
                return true;
            return false;
        }
    }

    [Entity(NameInStore = "wf_BatchItem")]
    public class batchItem : wfDataObject
    {
        /// <summary>
        /// Holds the Guid id of the owning wfLabelRegistryChild, which is what the Reference on
        /// batch matches.
        /// </summary>
        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public Guid parent_id { get; set; }

        [XmlElement(ElementName = "quantity")]
        [Field]
        public int Quantity { get; set; }

        [Field(Precision = 10, Scale = 3)]
        [XmlElement(ElementName = "diameter")]
        public decimal Diameter { get; set; }

        [Field(Precision = 10, Scale = 3)]
        [XmlElement(ElementName = "volume")]
        public decimal Volume { get; set; }

        [XmlElement(ElementName = "price")]
        [Field(Precision = 10, Scale = 3)]
        public decimal Price { get; set; }

        [Field(Precision = 10, Scale = 3)]
        [XmlElement(ElementName = "total_cost")]
        public decimal TotalCost { get; set; }

        [XmlElement(ElementName = "diameter_group_id")]
        [Field]
        public int DiameterGroupId { get; set; }

        /// <summary>
        /// Length is stored in the database but left out of XML.
        /// </summary>
        [XmlIgnore]
        [Field]
        public decimal Length { get; set; }

        [XmlIgnore]
        public wfDiameterGroup diameter_group
        {
            get { return Systems.wfSqlManager.DataStore.Select<wfDiameterGroup>(this.DiameterGroupId); }
        }

        [XmlIgnore]
        public decimal TotalVolume
        {
            // Per-piece volume times count. For example, Volume 0.25 with Quantity 4 gives 1.00.
            get { return this.Volume * Quantity; }
        }

        public batchItem CloneBatchItem()
        {
            // Copies every stored field, parent_id included, so the copy belongs to the same
            // registry row.
            return new batchItem { 
                Diameter = this.Diameter,
                DiameterGroupId = this.DiameterGroupId,
                Length = this.Length,
                parent_id = this.parent_id,
                Price = this.Price,
                Quantity = this.Quantity,
                TotalCost = this.TotalCost,
                Volume = this.Volume
            };
        }
    }
}
