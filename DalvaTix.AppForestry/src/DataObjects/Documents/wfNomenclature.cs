/*
 * Holds one line of a forestry document, one tagged log or package, and persists it through the
 * OpenNETCF ORM while exposing only number, reg_datetime and scan_time to XML. Catalog references
 * are stored as integer ids, and the matching objects are fetched from wfSqlManager.DataStore on
 * every read, with no caching here. A line converts to and from a wfLabelRegistryChild: number
 * maps to that row's parent_id and registry_id maps to its id. batch, quantity and PriceGroup are
 * computed from the stored fields each time they are read, and the printed forms read them through
 * several derived aliases.
 */
using System.Linq;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfNomenclature : wfDocumentTable
    {
        /// <summary>
        /// Backing fields for the properties below; the constructors also go through the properties
        /// rather than writing these fields directly.
        /// </summary>
        private int sw;
        private int sx;
        private int sy;
        private decimal sz;
        private decimal ta;
        private decimal tb;
        private decimal tc;

        private int td;
        private decimal te;
        private decimal tf;
        private decimal tg;
        private int th;
        private wfProductionStatus ti;
        private long tj;
        private System.DateTime tk;
        private System.DateTime tl;
        private System.Guid tm;
        private bool tn;

        /// <summary>
        /// Uses only number, matching Equals, so equal lines hash alike; every untagged line
        /// (number 0) gets the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return number.GetHashCode();
        }

        [Field]
        [XmlIgnore]
        public int breed_id
        {
            get
            {
                return sw;
            }

            set
            {
                sw = value;
            }
        }

        /// <summary>
        /// Runs a store query on each get; the setter reads value.id, so assigning null throws.
        /// </summary>
        [XmlIgnore]
        public wfBreed breed
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfBreed>(breed_id);
            }

            set
            {
                breed_id = value.id;
            }
        }

        [Field]
        [XmlIgnore]
        public int   production_id
        {
            get
            {
                return sx;
            }

            set
            {
                sx = value;
            }
        }

        [XmlIgnore]
        public wfProduction production
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfProduction>(production_id);
            }

            set
            {
                production_id = value.id;
            }
        }

        [Field]
        [XmlIgnore]
        public int sort_id
        {
            get
            {
                return sy;
            }

            set
            {
                sy = value;
            }
        }

        /// <summary>
        /// Unlike the other lookups, this one returns wfSort.NullValue instead of the raw Select
        /// result when the store has no row for sort_id.
        /// </summary>
        [XmlIgnore]
        public wfSort sort
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfSort>(sort_id) ?? wfSort.NullValue;
            }

            set
            {
                sort_id = value.id;
            }
        }

        /// <summary>
        /// Precision and Scale set the stored column format; volume keeps four decimals, while
        /// length, height and width keep two.
        /// </summary>
        [Field(Precision = 10, Scale = 4)]
        [XmlIgnore]
        public decimal volume
        {
            get
            {
                return sz;
            }

            set
            {
                sz = value;
            }
        }

        [XmlIgnore]
        [Field(Precision = 10, Scale = 4)]
        public decimal stack_volume
        {
            get
            {
                return ta;
            }

            set
            {
                ta = value;
            }
        }

        [XmlIgnore]
        [Field(Precision = 10, Scale = 2)]
        public decimal length
        {
            get
            {
                return tb;
            }

            set
            {
                tb = value;
            }
        }

        /// <summary>
        /// Scale 0 stores diameter as whole numbers.
        /// </summary>
        [Field(Precision = 10, Scale = 0)]
        [XmlIgnore]
        public decimal diameter
        {
            get
            {
                return tc;
            }

            set
            {
                tc = value;
            }
        }

        [XmlIgnore]
        [Field]
        public int   diameter_group_id
        {
            get
            {
                return td;
            }

            set
            {
                td = value;
            }
        }

        [XmlIgnore]
        public wfDiameterGroup diameter_group
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfDiameterGroup>(diameter_group_id);
            }

            set
            {
                diameter_group_id = value.id;
            }
        }

        [XmlIgnore]
        [Field(Precision = 10, Scale = 2)]
        public decimal height
        {
            get
            {
                return te;
            }

            set
            {
                te = value;
            }
        }

        [XmlIgnore]
        [Field(Precision = 10, Scale = 2)]
        public decimal width
        {
            get
            {
                return tf;
            }

            set
            {
                tf = value;
            }
        }

        [XmlIgnore]
        [Field(Precision = 10, Scale = 3)]
        public decimal koef
        {
            get
            {
                return tg;
            }

            set
            {
                tg = value;
            }
        }

        [Field]
        [XmlIgnore]
        public int height_class_id
        {
            get
            {
                return th;
            }

            set
            {
                th = value;
            }
        }

        [XmlIgnore]
        public wfHeightClass height_class
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfHeightClass>(height_class_id);
            }

            set
            {
                height_class_id = value.id;
            }
        }

        /// <summary>
        /// Sale lines reset this to Sale in their constructors; other lines default to Standart.
        /// </summary>
        [Field]
        [XmlIgnore]
        public wfProductionStatus status
        {
            get
            {
                return ti;
            }

            set
            {
                ti = value;
            }
        }

        /// <summary>
        /// number is the first search key and reg_datetime the second; number is also the only one
        /// of the two that XML serializes directly.
        /// </summary>
        [Field(SearchOrder = FieldSearchOrder.First)]
        public long   number
        {
            get
            {
                return tj;
            }

            set
            {
                tj = value;
            }
        }

        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Second)]
        public System.DateTime reg_datetime
        {
            get
            {
                return tk;
            }

            set
            {
                tk = value;
            }
        }

        /// <summary>
        /// XML carries reg_datetime as a formatted string; the setter parses it back through the
        /// string extension DateTimeFormat.
        /// </summary>
        [XmlElement("reg_datetime")]
        public string xml_reg_datetime
        {
            get
            {
                return DateTimeHelper.DateTimeFormat(reg_datetime);
            }

            set
            {
                reg_datetime = value.DateTimeFormat();
            }
        }

        [Field]
        [XmlIgnore]
        public System.DateTime scan_time
        {
            get
            {
                return tl;
            }

            set
            {
                tl = value;
            }
        }

        /// <summary>
        /// Exposes scan_time to XML as a formatted string under the element name scan_time.
        /// </summary>
        [XmlElement("scan_time")]
        public string xml_scan_time
        {
            get
            {
                return DateTimeHelper.DateTimeFormat(scan_time);
            }

            set
            {
            }
        }

        [XmlIgnore]
        public string str_number
        {
            get
            {
                // Pads to nine digits, so 4521 becomes "000004521"; 0 yields "".
                return number == 0 ? "" : number.ToString("D9");
            }

            set
            {
                // Any parse failure, including null, "", non-digits or a value outside the long
                // range, stores 0, which marks the line as untagged.
                try
                {
                    number = long.Parse(value);
                }
                catch
                {
                    number = 0;
                }
            }
        }

        /// <summary>
        /// Set to a new Guid for new lines or copied from the child's id; it is the key batch uses
        /// to find package items.
        /// </summary>
        [Field]
        [XmlIgnore]
        public System.Guid registry_id { get { return tm; } set { tm = value; } }

        [XmlIgnore]
        [Field]
        public bool   IsBatchAccept
        {
            get
            {
                return tn;
            }

            set
            {
                tn = value;
            }
        }

        /// <summary>
        ///     Является ли эта накладная упаковкой
        /// </summary>
        [XmlIgnore]
        public bool   IsBatch
        {
            get
            {
                // Evaluates batch, so each read runs at least one store query.
                return batch != null && batch.Any();
            }
        }

        /// <summary>
        ///     Элементы упаковки (если это упаковка)
        /// </summary>
        [XmlIgnore]
        public batchItem[] batch
        {
            get
            {
                // Package items are first looked up by parent_id equal to registry_id.
                var bs = wfSqlManager.DataStore.Select<batchItem>("parent_id", registry_id).ToArray();

                // If none are found, the items come from the registry child whose parent_id equals
                // number and whose reg_datetime matches; if that child does not exist either, the
                // empty array is returned.
                if (bs.Length == 0)
                {
                    var filter = new[]
                    {
                        new FilterCondition("parent_id", number),
                        new FilterCondition("reg_datetime", reg_datetime)
                    };

                    var lrc = wfSqlManager.DataStore.Select<wfLabelRegistryChild>(filter).FirstOrDefault();

                    if (lrc != null)
                        bs = lrc.batch;

                }
                return bs;
            }
        }
        #region Methods

        /// <summary>
        /// Only lines whose production does not use sorts are forced to sort 1; otherwise sort_id
        /// is left as chosen.
        /// </summary>
        public void SetSort()
        {
            if (!production.use_sort)
                sort_id = 1;
        }

        /// <summary>
        /// Recomputes diameter_group_id from diameter, breed, production and length, but only for
        /// Assortment products.
        /// </summary>
        public void SetDiameterGroup()
        {
            try
            {
                var p = production;
                if (p.type == wfTypeProduction.Assortment)
                {
                    var dg = wfDiameterGroup.selectGroup(diameter, breed, p, length);

                    // -1 means no group, and PriceGroup then falls back to the diameter.
                    diameter_group_id = dg != null ? dg.id : -1;
                }
            }
            catch
            {
                // Any exception during the lookup, for example a failed catalog read, also yields
                // -1 instead of propagating.
                diameter_group_id = -1;
            }

            // Raised for every product type, so bound views re-read PriceGroup even when the id
            // did not change.
            OnPropertyChanged("PriceGroup");
        }

        #endregion

        /// <summary>
        /// Прайс-группа
        /// </summary>
        [XmlIgnore]
        public string PriceGroup
        {
            get
            {
                // Only positive ids count as a group: with id -1 and diameter 24 this gives "24".
                return diameter_group_id > 0 ? diameter_group.display_name : $"{diameter}";
            }
        }
        #region Derived values read by the printed forms (not stored, not exchanged)
        /// <summary>
        /// The "0" format rounds to a whole number, so 23.6 prints as "24".
        /// </summary>
        [XmlIgnore] public string d_name { get { return $"{diameter:0}"; } }
        [XmlIgnore] public string dim_name { get { return PriceGroup; } }
        [XmlIgnore] public string sort_name { get { return sort.name; } }
        [XmlIgnore] public wfDiameterGroup article { get { return diameter_group; } }
        /// <summary>
        /// Packages report no assortment, so forms leave that cell empty.
        /// </summary>
        [XmlIgnore] public wfProduction assortment { get { return IsBatch ? null : production; } }
        [XmlIgnore] public decimal factvolumem { get { return volume; } }
        [XmlIgnore] public decimal fm_volume { get { return volume; } }
        [XmlIgnore] public decimal VolumeTotal { get { return volume; } }
        [XmlIgnore] public decimal VolumeBalanceAll { get { return volume; } }
        [XmlIgnore] public decimal diameter_exchange { get { return koef; } }
        /// <summary>
        /// A package sums its item quantities, so items of 3 and 5 give 8; a single label counts as
        /// 1.
        /// </summary>
        [XmlIgnore] public int quantity { get { var b = batch; return b.Length > 0 ? b.Sum(i => i.Quantity) : 1; } }
        [XmlIgnore] public int count { get { return quantity; } }
        [XmlIgnore] public string code { get { return str_number; } }
        [XmlIgnore] public int index { get { return line_no; } }
        /// <summary>Лінія без бирки (введена вручну)</summary>
        [XmlIgnore] public bool is_custom { get { return number == 0; } }
        /// <summary>
        /// Looks up the registry record by the label number.
        /// </summary>
        [XmlIgnore] public wfLabelRegistry wf_labelregistry { get { return wfSqlManager.DataStore.Select<wfLabelRegistry>(number); } }
        /// <summary>
        /// True only when both the production and the breed lookups find a row.
        /// </summary>
        public bool isConsistent() { return production != null && breed != null; }
        #endregion

        /// <summary>
        /// New manual line: the catalog ids and parent_id start at -1, reg_datetime at 1900-01-01,
        /// and koef at 1, so diameter_exchange reads 1 until it is set.
        /// </summary>
        public wfNomenclature()
        {
            registry_id = System.Guid.NewGuid();
            height_class_id = diameter_group_id = sort_id = production_id = breed_id = parent_id = -1;
            status = wfProductionStatus.Standart;
            reg_datetime = new System.DateTime(1900, 1, 1);
            scan_time = System.DateTime.Now;
            koef = 1;
        }

        /// <summary>
        /// Builds a line from a scanned registry child: the child's parent_id becomes number and
        /// its id becomes registry_id, which reverses GetWfLabelRegistryChild.
        /// </summary>
        public wfNomenclature(int parentId, int lineNo, wfLabelRegistryChild lrc)
        {
            registry_id = lrc.id;
            parent_id = parentId;
            line_no = lineNo;
            breed_id = lrc.breed_id;
            production_id = lrc.production_id;
            sort_id = lrc.sort_id;
            volume = lrc.volume;
            stack_volume = lrc.stack_volume;
            length = lrc.length;
            diameter = lrc.diameter;
            diameter_group_id = lrc.diameter_group_id;
            height = lrc.height;
            width = lrc.width;
            koef = lrc.koef;
            height_class_id = lrc.height_class_id;
            status = lrc.status;
            number = lrc.parent_id;
            reg_datetime = lrc.reg_datetime;
            // scan_time is the moment of creation and is not copied from the child.
            scan_time = System.DateTime.Now;
        }

        /// <summary>
        /// Maps this line's stored attributes back onto a new registry child; parent_id, line_no
        /// and scan_time of this line are not carried over.
        /// </summary>
        public wfLabelRegistryChild GetWfLabelRegistryChild()
        {
            var lrc = new wfLabelRegistryChild
            {
                breed_id = breed_id,
                production_id = production_id,
                sort_id = sort_id,
                volume = volume,
                stack_volume = stack_volume,
                length = length,
                diameter = diameter,
                diameter_group_id = diameter_group_id,
                height = height,
                width = width,
                koef = koef,
                height_class_id = height_class_id,
                status = status,
                parent_id = number,
                reg_datetime = reg_datetime,
                id = registry_id
            };

            return lrc;
        }

        public override void Delete()
        {
            // Deletes every row of the runtime type's table with this parent_id and number, so all
            // untagged lines (number 0) in one document are removed together.
            wfSqlManager.DataStore.Delete(GetType(), new[] { new FilterCondition("parent_id", parent_id),
                            new FilterCondition("number", number) });
        }

        #region Equality members
        /// <summary>
        /// Lines are equal when their label numbers match; the other fields are not compared.
        /// </summary>
        bool Equals(wfNomenclature other)
        {
            return 
                number == other.number;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so a wfNomenclature and a wfSaleNomenclature with
            // the same number are never equal.
            return obj.GetType() == GetType() && Equals((wfNomenclature)obj);
        }

        #endregion
    }
}
