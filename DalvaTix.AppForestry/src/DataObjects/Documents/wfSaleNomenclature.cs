/*
 * Extends a document line for sale waybills with contract sublot and number, price, total cost and
 * a parent label, and always marks the line with status Sale. Unlike most inherited fields, price,
 * total_cost and parent_label are serialized to XML. Edit permission is worked out once from the
 * label registry and then cached, except for lines built from a registry child, which start
 * editable.
 */
using System.Linq;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [Entity(NameInStore = "wf_SaleNomenclature")]
    public class wfSaleNomenclature : wfNomenclature
    {
        private string to;
        private string tp;
        private decimal tq;
        private decimal tr;
        private long ts;

        [Field]
        [XmlIgnore]
        public string ContractProductionSublot { get => to; set => to = value; }

        [Field]
        [XmlIgnore]
        public string ContractProductionNum { get => tp; set => tp = value; }

        [Field(Precision = 10, Scale = 2)]
        public decimal price { get => tq; set => tq = value; }

        [Field(Precision = 12, Scale = 4)]
        public decimal total_cost { get => tr; set => tr = value; }

        /// <summary>
        /// -1 means no parent label; both constructors set it.
        /// </summary>
        [Field]
        public long parent_label { get => ts; set => ts = value; }

        public int allow_edit
        {
            get
            {
                // Lazy cache: -1 means not yet computed. It becomes 0 when the registry has no
                // record for number, or has no label with this line's reg_datetime, and 1
                // otherwise. Later changes to number or reg_datetime do not refresh it.
                if (_allowEdit == -1)
                {
                    var lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(number);
                    if (lr == null)
                        _allowEdit = 0;
                    else
                    {
                        var wc = lr.labels.FirstOrDefault(l => l.reg_datetime == this.reg_datetime);

                        _allowEdit = wc != null ? 1 : 0;
                    }
                }

                return _allowEdit;
            }
        }

        private int _allowEdit = -1;

        /// <summary>
        /// Derived values read by the printed waybill supplement (not stored, not exchanged)
        /// </summary>
        [XmlIgnore] public decimal size { get { return volume; } }
        /// <summary>
        /// Stack products print as IsBut and Assortment products as IsBulk; when production is
        /// missing, both are false.
        /// </summary>
        [XmlIgnore] public bool IsBut { get { return production != null && production.type == wfTypeProduction.Stack; } }
        [XmlIgnore] public bool IsBulk { get { return production != null && production.type == wfTypeProduction.Assortment; } }
        [XmlIgnore] public int amount { get { return quantity; } }
        /// <summary>
        /// Reads the sort name as an integer grade: "2" gives 2, while "A" or an empty name gives
        /// null.
        /// </summary>
        [XmlIgnore] public int? form_number_price { get { int grade; return sort != null && int.TryParse(sort.name, out grade) ? grade : (int?)null; } }

        public wfSaleNomenclature()
        {
            parent_label = -1;
            status = wfProductionStatus.Sale;
            _allowEdit = -1;
        }

        /// <summary>
        /// Lines built from a scanned child skip the registry check and start editable; status is
        /// forced to Sale after the base constructor has copied the child's status.
        /// </summary>
        public wfSaleNomenclature(int parentId, int lineNo, wfLabelRegistryChild lrc)
            :base(parentId, lineNo, lrc)
        {
            parent_label = -1;
            status = wfProductionStatus.Sale;
            _allowEdit = 1;
        }
    }
}
