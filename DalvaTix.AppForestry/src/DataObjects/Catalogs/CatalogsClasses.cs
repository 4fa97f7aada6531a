/*
 * Defines catalog entities for production kinds, sorts, delivery terms and own needs, which are
 * stored through OpenNETCF.ORM and marked for XML import but not export. Typed values live in
 * backing fields exposed as [Field] properties for storage. String twins carry the same values
 * through XmlSerializer, writing booleans as "1"/"0" and enums as integers. Read-only display
 * properties fall back to name when a preferred text is missing.
 */
using System;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    //******************************************************************/
    /// <summary>Производство</summary>
    //******************************************************************/
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_Production", UseCache = true)]
    public class wfProduction : wfCatalogTree
    {
        private string name_print_value;
        [XmlIgnore]
        public string NamePrint
        {
            get
            {
                // Treats null and empty alike, so a name_print of "" with name "Sawmill" yields
                // "Sawmill".
                return name_print != null && name_print.Length > 0 ? name_print : name;
            }
        }
        [Field]
        public string name_print { get { return name_print_value; } set { name_print_value = value; } }
        [XmlIgnore]
        public string code { get { return NamePrint; } }

        // Признак выделения
        // XmlSerializer takes no override with other XML attributes, so isMark maps here.
        [XmlElement("isMark")]
        public string xml_isMark { get { return xml_marked; } set { xml_marked = value; } }
        [XmlIgnore]
        public override string xml_marked { get { return marked ? "1" : "0"; } set { marked = value == "1"; } }

        wfTypeProduction type_value;

        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        // Тип производства
        public wfTypeProduction type { get { return type_value; } set { type_value = value; } }

        /// <summary>
        /// The cast does no range check, so an integer with no matching wfTypeProduction member is
        /// kept as is.
        /// </summary>
        public int type_id { get { return (int)type; } set { type = (wfTypeProduction)value; } }

        // признак того что это производство с обработкой коры
        private bool without_bark_value = false;
        [XmlElement("without_bark")]
        public string xml_without_bark { get { return Convert.ToInt16(without_bark).ToString(); } set { try { without_bark = Convert.ToBoolean(Convert.ToInt16(value)); } catch { without_bark = false; } } }
        [XmlIgnore]
        [Field]
        public bool without_bark { get { return without_bark_value; } set { without_bark_value = value; } }

        // Признак использования сортов
        private bool use_sort_value = false;
        [XmlElement("use_sort")]
        public string xml_use_sort { get { return Convert.ToInt16(use_sort).ToString(); } set { try { use_sort = Convert.ToBoolean(Convert.ToInt16(value)); } catch { use_sort = false; } } }
        [XmlIgnore]
        [Field]        
        public bool use_sort { get { return use_sort_value; } set { use_sort_value = value; } }      
        
        [XmlElement("flagEN")]
        public string xml_flagEN { get { return FlagEN ? "1" : "0"; } set { FlagEN = value == "1"; } }

        bool FlagEN_value = false;
        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public bool FlagEN { get { return FlagEN_value; } set { FlagEN_value = value; } }

        wfCubatureSTD gost_value;
        [Field]
        [XmlIgnore]
        public wfCubatureSTD Gost { get { return gost_value; } private set { gost_value = value; } }

        [XmlElement("gostId")]
        public int gostId { get { return (int)Gost; } set { Gost = (wfCubatureSTD)value; } }
    }

    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_Sort", UseCache = true)]
    public class wfSort : wfCatalog
    {
        // Признак выделения
        // XmlSerializer takes no override with other XML attributes, so isMark maps here.
        [XmlElement("isMark")]
        public string xml_isMark { get { return xml_marked; } set { xml_marked = value; } }
        [XmlIgnore]
        public override string xml_marked { get { return marked ? "1" : "0"; } set { marked = value == "1"; } }
        [XmlElement("flagEN")]
        public string xml_flagEN { get { return FlagEN ? "1" : "0"; } set { FlagEN = value == "1"; } }

        bool FlagEN_value = false;
        [XmlIgnore]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public bool FlagEN { get { return FlagEN_value; } set { FlagEN_value = value; } }

        [XmlIgnore]
        public override string display_name
        {
            get
            {
                try
                {
                    // When FlagEN is false, name must parse as an integer to go through
                    // ToRomanStr. A name such as "A1" makes Convert.ToInt32 throw, and the raw
                    // name is shown instead.
                    return FlagEN ? name : Systems.wfSystem.ToRomanStr(Convert.ToInt32(name));
                }
                catch
                {
                    return name;
                }
            }
        }

        /// <summary>Код сорту (id довідника)</summary>
        [XmlIgnore]
        public string code { get { return id.ToString(); } }

        private static wfSort _nullValue = null;
        public static wfSort NullValue
        {
            get
            {
                // Created on first read and reused afterwards. FlagEN is true, so its display_name
                // returns "-" without trying any number conversion.
                return _nullValue ?? (_nullValue = new wfSort { id = -1, name = "-", FlagEN = true, marked = false });
            }
        }
    }

    /// Условия сдачи
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_DeliveryTerm", UseCache = true)]
    public class wfDeliveryTerm : wfCatalog
    {
        // Признак состояния для внешней эделки
        [XmlElement("isexport")]
        public string xml_isexport { get { return isexport ? "1" : "0"; } set { isexport = value == "1"; } }
        bool isexport_value = false;
        [XmlIgnore]
        [Field]
        public bool isexport { get { return isexport_value; } set { isexport_value = value; } }
        // Имя для печати
        private string _print_name;
        [Field]
        public string print_name
        {
            get { return _print_name; }
            set { _print_name = value; }
        }
        // Отображаемое имя
        public override string display_name
        {
            get
            {

                // A null or empty print_name shows name instead, so a term with print_name "" and
                // name "CPT" displays "CPT".
                return string.IsNullOrEmpty(print_name) ? name : print_name;
            }
        }
    }

    /// <summary>
    /// Declares no members of its own; its storage and exchange behaviour come from wfCatalog and
    /// the attributes here.
    /// </summary>
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_OwnNeeds", UseCache = true)]
    public class wfOwnNeeds : wfCatalog {

    }
}
