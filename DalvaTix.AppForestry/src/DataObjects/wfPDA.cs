/*
 * Maps the wf_PDA catalog entry and the child tables linked to it by parent_id: users,
 * subdivisions, per-class document counters, and used and free label ranges. wfPDA restores the
 * last chosen user and subdivision from stored application parameters. It computes the next number
 * for a document type from the larger of the table's max id and its own counters. Its Update
 * rewrites the child rows. Small entity classes for those children, an update log and a currency
 * catalog follow.
 */
using System;
using System.Linq;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using System.Xml.Serialization;
using System.Reflection;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using System.Globalization;

namespace DalvaTix.AppForestry.DataObjects
{
    [Entity(NameInStore = "wf_PDA")]
    [Exchange(Import = true, Export = false)]
    public class wfPDA : wfCatalog
    {
        /// <summary>
        /// getNextDocNum looks up a TTN prefix's first character here, so its position becomes
        /// digits of the number.
        /// </summary>
        public static string ttn_letters = "АБВГДЕЖЗИКЛМНОПРСТУФХЦЧШЩЮЯ";

        [Field(RequireUniqueValue = true)]
        public string imei { get; set; }
        [Field(RequireUniqueValue = true)]
        public string serial { get; set; }
        [Field(Length = 1000)]
        public string disclaimer { get; set; }
        
        [Field]
        public int division_id { get; set; }
        [Field]
        public int last_send { get; set; }
        [Field]
        public int last_receive { get; set; }
        [Field]
        public string exchange_hours { get; set; }
        [Field]
        public string exchange_hours_remider { get; set; }
        [Field]
        public string use_contract_control { get; set; }
        [XmlIgnore]
        public bool UseContractControl
        {
            // True only when the stored string is exactly "1"; null or any other text means off.
            get { return use_contract_control != null && use_contract_control == "1"; }
        }
        [Field]
        public string prefix_ttn { get; set; }
        
        [XmlIgnore]
        public wfDivision division
        {
            get { return wfSqlManager.DataStore.Select<wfDivision>(division_id); }
            set { division_id = value.id; }
        }
        
        /// <summary>
        /// Arrays marked Autofill are loaded from child rows whose parent_id matches this id, and
        /// those rows are cascade-deleted with it.
        /// </summary>
        [Reference(typeof(wfPDAUser), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfPDAUser[] users { get; set; }

        [Reference(typeof(wfPDASubDivision), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfPDASubDivision[] subdivisions { get; set; }

        [Reference(typeof(wfPDADocNum), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfPDADocNum[] docnums { get; set; }

        [Reference(typeof(wfPdaUsedLabels), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfPdaUsedLabels[] used_labels { get; set; }

        [Reference(typeof(wfPDAFreeLabels), ParentKeyField = "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfPDAFreeLabels[] free_labels { get; set; }
        
        /// <summary>
        /// Searches wfSystem.myPDA's users rather than this instance's. Returns an empty wfUser,
        /// never null, when the parameter, the link or the user is missing.
        /// </summary>
        internal wfUser GetLastUser()
        {
            var param = wfSqlManager.DataStore.Select<wfApplicationParameter>("LastUser");
            if (param != null)
            {
                var user = wfSystem.myPDA.users.FirstOrDefault(u => u.user_id == param.IntValue);
                if (user != null)
                    if (user.user != null)
                        return user.user;
            }
            return new wfUser();
        }

        /// <summary>
        /// Same lookup as GetLastUser, but over subdivisions and the "LastSubDivision" parameter.
        /// </summary>
        internal wfSubDivision GetLastSubDivision()
        {
            var param = wfSqlManager.DataStore.Select<wfApplicationParameter>("LastSubDivision");
            if (param != null)
            {
                var sd = wfSystem.myPDA.subdivisions.FirstOrDefault(s => s.subdivision_id == param.IntValue);
                if (sd != null)
                    if (sd.subdivision != null)
                        return sd.subdivision;
            }
            return new wfSubDivision();
        }

        /// <summary>
        /// Получить номер для следующего документа 
        /// </summary>
        /// <param name="docType">тип документа</param>
        /// <returns>целое число</returns>
        public int getNextDocNum(Type docType)
        {
            try
            {
                // Reading [0] throws when docType has no EntityAttribute; the catch below turns
                // that into the unknown-type error.
                var maxId = wfSqlManager.DataStore.ExecuteScalar(
                    "select max(id) from " + 
                    ((OpenNETCF.ORM.EntityAttribute)docType.GetCustomAttributes(typeof(OpenNETCF.ORM.EntityAttribute), false)[0]).NameInStore);
                int lid = 1;
                // An empty table gives a non-int result, so lid stays 1.
                if (maxId is int) lid = (int)maxId + 1;
                var docsNum = docnums.Where( a => a.doc_class == docType.Name ).ToArray();
                int nid = 1;
                if (docsNum != null && docsNum.Length > 0)
                    nid = docsNum.Max( b => b.doc_num ) + 1;
                if (docType == typeof(wfTTN))
                {
                    // Example: prefix "Б12" gives 'Б' at index 1. Every 'Б' is replaced, giving
                    // "112", and nid 18 becomes 1120000 + 18 = 1120018.
                    var pref = wfSystem.myPDA.prefix_ttn[0];
                    nid = int.Parse(wfSystem.myPDA.prefix_ttn.Replace(pref.ToString(CultureInfo.InvariantCulture), ttn_letters.IndexOf(pref)
                        .ToString(CultureInfo.InvariantCulture)) + "0000") + nid%10000;
                }
                
                // Example: a max id of 41 gives lid 42 and a stored counter of 17 gives nid 18, so
                // a non-TTN type gets 42. The TTN case above gets 1120018.
                int retID = nid > lid ? nid : lid;
                // Only the last four digits count toward the warning, so it appears once the TTN
                // sequence passes 9900 within its prefix.
                if (docType == typeof (wfTTN) && retID%10000 > 9900)
                    Resco.Controls.MessageBox.MessageBoxEx.Show("Увага!\nУ вас ЗАКІНЧУЮТЬСЯ вільні номери для ТТН-ліс!\nЗверніться до відповідального за електронний облік.");
                
                return retID;
            }
            catch (Exception ex)
            {
                // Errors for mapped types propagate unchanged; only types lacking the attribute
                // are wrapped with the unknown-type message.
                if (docType.GetCustomAttributes(typeof(OpenNETCF.ORM.EntityAttribute), false).Length > 0)
                    throw;
                throw new Exception("Невiдомий тип документу - " + docType.Name, ex);
            }
        }
                 
        protected override void Update()
        {
            wfSqlManager.DataStore.Update(this);
            // Selects the array properties whose element type derives from wfCatalogChild, which
            // here are the five child arrays.
            var fields = GetType().GetProperties().
                Where(property => property.PropertyType.IsArray).
                ToArray().Where(property => property.PropertyType.GetElementType().IsSubclassOf(typeof(wfCatalogChild)));

            foreach (var field in fields)
            {
                // All old child rows are cleared before reinserting, except doc-number rows, which
                // are replaced per class below. Counters for classes missing from docnums
                // therefore survive.
                if (!(field.PropertyType.GetElementType() == typeof(wfPDADocNum)))
                wfSqlManager.DataStore.Delete(field.PropertyType.GetElementType(), "parent_id", id);                
                var items = (wfCatalogChild[])field.GetValue(this, null);
                if (items != null)
                    foreach (var item in items)
                    {
                        // Each child is re-stamped with this id so inserted rows belong to this
                        // entry.
                        item.parent_id = id;
                        if (field.PropertyType.GetElementType() == typeof (wfPDADocNum))
                        {
                            var filter = new[]
                            {
                                new FilterCondition("parent_id", item.parent_id),
                                new FilterCondition("doc_class", ((wfPDADocNum) item).doc_class)
                            };
                            // Removes only the existing counter for this parent and doc_class, so
                            // each class keeps one row after the insert.
                            wfSqlManager.DataStore.Delete(typeof (wfPDADocNum), filter);
                        }
                        wfSqlManager.DataStore.Insert(item);
                    }
            }
        }
    }

    [Entity(NameInStore = "wf_PDAUser")]
    public class wfPDAUser : wfCatalogChild
    {
        [Field]
        public int user_id { get; set; }

        [XmlIgnore]
        public wfUser user
        {
            get
            {
                // Queries the store on each read; the setter stores just the id.
                return wfSqlManager.DataStore.Select<wfUser>(user_id);
            }
            set
            {
                user_id = value.id;
            }
        }        
    }

    [Entity(NameInStore = "wf_PDASubDivision")]
    public class wfPDASubDivision : wfCatalogChild
    {
        [Field]
        public int subdivision_id { get; set; }

        [XmlIgnore]
        public wfSubDivision subdivision
        {
            get
            {
                return wfSqlManager.DataStore.Select<wfSubDivision>(subdivision_id);
            }
            set
            {
                subdivision_id = value.id;
            }
        }
    }

    /// <summary>
    /// One counter per document class name; getNextDocNum takes the max doc_num for the class and
    /// adds 1.
    /// </summary>
    [Entity(NameInStore = "wf_PDADocNum")]
    public class wfPDADocNum : wfCatalogChild
    {
        [Field]
        public string doc_class { get; set; }
        [Field]
        public int doc_num { get; set; }
    }

    [Entity(NameInStore = "wf_PDAUsedLabels")]
    public class wfPdaUsedLabels : wfCatalogChild
    {
        /// <summary>
        /// label_from and label_to hold an inclusive-looking numeric range as 64-bit values.
        /// </summary>
        [Field]
        public Int64 label_from{ get; set; }
        [Field]
        public Int64 label_to { get; set; }
    }

    /// <summary>
    /// Наборы вільних номеров
    /// </summary>
    [Entity(NameInStore = "wf_PDAFreeLabels")]
    public class wfPDAFreeLabels : wfCatalogChild
    {
        [Field]
        public Int64 label_from { get; set; }
        [Field]
        public Int64 label_to { get; set; }
        /// <summary>
        /// Kept out of XML; label_type_id carries the same value as an int in its place.
        /// </summary>
        [XmlIgnore]
        [Field]
        public wfLabelType label_type { get; set; }
        
        public int label_type_id
        {
            // Casts between the enum and its underlying int in both directions, with no range
            // check on set.
            get { return (int) label_type; }
            set { label_type = (wfLabelType) value; }
        }
    }
    /// <summary>
    /// Row ids come from the store's identity column rather than being assigned in code.
    /// </summary>
    [Entity(NameInStore = "wf_UpdateLog", KeyScheme = KeyScheme.Identity )]
    public class wfUpdateLog
    {
        [OpenNETCF.ORM.Field(IsPrimaryKey = true)]
        public int row_id { get; set; }
        
        [OpenNETCF.ORM.Field]
        public string class_name { get; set; }
        /// <summary>
        /// Stored in the object_id column; both this and guid are marked for ascending search
        /// order.
        /// </summary>
        [Field(FieldName = "object_id", SearchOrder = FieldSearchOrder.Ascending)]
        public long int_id { get; set; }
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public Guid guid { get; set; }
    }




    /// <summary>
    /// Marked for caching in the ORM and for import only.
    /// </summary>
    [Entity(NameInStore = "wf_Currency", UseCache = true)]
    [Exchange(Import = true, Export = false)]
    public class wfCurrency : wfCatalog
    {
        [Field]
        public string full_name { get; set; }
    }
}
