/*
 * Defines one stored history row per operation on a label, kept in the wf_LabelHistory table and
 * searched by label (parent_id) with the newest reg_datetime first. The doctype string holds a
 * document class name, such as the value wfLabelRegistryChild copies from doc.GetType().Name. Two
 * read-only properties turn that name into a Ukrainian display caption and a TypeOperation value.
 * They are not serialized to XML.
 */
using System;
using OpenNETCF.ORM;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_LabelHistory")]
    public class wfLabelHistory : wfDataObject
    {
        /// <summary>
        /// Rows that never set reg_datetime report this fixed early value rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime __reg_datetime = new DateTime(1900, 1, 1);

        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public long parent_id { get; set; }
        [Field(SearchOrder = FieldSearchOrder.Descending)]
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

        [Field]
        public Objects.Enumerations.wfProductionStatus status { get; set; }
        [Field]
        public int store_id { get; set; }

        public wfStore store
        {
            get
            {
                // Runs a data store query on every read, with nothing cached. The setter stores
                // only value.id, so value must not be null.
                return Systems.wfSqlManager.DataStore.Select<wfStore>(this.store_id); ;
            }
            set
            {
                this.store_id = value.id;
            }
        }

        [Field(Length = 15, SearchOrder = FieldSearchOrder.Ascending)]
        public string docnum { get; set; }
        [Field]
        public string doctype { get; set; }

        [XmlIgnore]
        public string doctype_name
        {
            get
            {
                try
                {
                    string res = doctype;
                    // Any doctype not listed here, including null, is returned unchanged. For
                    // example, "wfOther" displays as "wfOther".
                    switch (doctype)
                    {
                        case "wfAccept":
                            res = "Приймання";
                            break;
                        case "wfMove":
                            res = "Переміщення";
                            break;
                        case "wfSale":
                            res = "Реалізація";
                            break;
                        case "wfMoveOut":
                            res = "Вивезення";
                            break;
                        case "wfInvent":
                            res = "Інвентарізація";
                            break;
                    }
                    return res;
                }
                catch { return doctype; }
            }
        }

        [Field(Length = 15)]
        public string spec_num { get; set; }

        /// <summary>
        /// Operation on the label, derived from doctype; Init is the acceptance that registered it.
        /// </summary>
        public enum TypeOperation { Init, Move, MoveOut, Sale, Invent, Other }

        [XmlIgnore]
        public TypeOperation historytype
        {
            get
            {
                // Must list the same doctype names as doctype_name. An acceptance document
                // ("wfAccept") counts as Init, the operation that first registers the label.
                switch (doctype)
                {
                    case "wfAccept": return TypeOperation.Init;
                    case "wfMove": return TypeOperation.Move;
                    case "wfMoveOut": return TypeOperation.MoveOut;
                    case "wfSale": return TypeOperation.Sale;
                    case "wfInvent": return TypeOperation.Invent;
                    default: return TypeOperation.Other;
                }
            }
        }

        [XmlIgnore]
        public DateTime changedate { get { return reg_datetime; } }

        public static string TypeImg(TypeOperation type)
        {
            // Returns the enum member's name, for example TypeOperation.MoveOut gives "MoveOut".
            return type.ToString();
        }
    }
}
