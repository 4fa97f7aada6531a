/*
 * Defines the abstract base for documents that are stored as ORM rows and serialized as a
 * "document" XML element. Each stored column has a string twin for XML: setting the number also
 * fills id, the date goes through helper formats, and the flags become "1" or "0". Two documents
 * are the same when their runtime type and number match. GetDoc finds a stored document by type
 * name and number. Update saves the row and then rebuilds every array of table rows that belongs
 * to it.
 */
using System;
using System.Linq;
using OpenNETCF.ORM;
using System.Reflection;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Helpers;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    [XmlType("document")]
    public abstract class wfDocument : wfDataObject
    {
        #region Fields

        /// <summary>
        /// Время акта по умолчанию
        /// </summary>
        private DateTime __docdate = new DateTime(1900, 1, 1, 0, 0, 0);

        #endregion

        #region Properties

        /// <summary>
        /// The key is left out of XML. On import it is rebuilt from docnum by xml_docnum.
        /// </summary>
        [Field(IsPrimaryKey = true)]
        [XmlIgnore()]
        public int id { get; set; }

        [XmlElement("docnum")]
        public virtual string xml_docnum
        {
            get
            {
                return docnum;
            }
            set
            {
                docnum = value;
                try
                {
                    // The id is the part after the last dash. "ABC-0012" splits into "ABC" and
                    // "0012", giving 12. A number with no dash, such as "57", is parsed whole.
                    var id_str = value.Split('-');
                    this.id = int.Parse(id_str[id_str.Length - 1]);
                }
                catch
                {
                    // A null value or a non-numeric tail such as "A-12x" throws, and the id falls
                    // back to 0.
                    this.id = 0;
                }
            }
        }

        /// <summary>
        /// The number must be unique in the store and is limited to 15 characters.
        /// </summary>
        [Field(isSoftKey = true, Length = 15, SearchOrder = FieldSearchOrder.Second, RequireUniqueValue = true)]
        [XmlIgnore()]
        public string docnum { get; set; }

        [Field(SearchOrder = FieldSearchOrder.Second)]
        [XmlIgnore()]
        public DateTime docdate
        {
            get
            {
                return __docdate;
            }
            set
            {
                __docdate = value;
            }
        }

        [XmlElement("docdate")]
        public string xml_docdate
        {
            get
            {
                return DateTimeHelper.DateTimeFormat(__docdate);
            }
            set
            {
                // Changing the XML text changes the stored docdate, since both use the same
                // backing field.
                __docdate = StringHelper.DateTimeFormat(value);
            }
        }

        public string date_format
        {
            get
            {
                return this.docdate.ToString("dd.MM.yyyy");
            }
        }

        public string time_format
        {
            get
            {
                return this.docdate.ToString("dd.MM.yyyy HH:mm:ss");
            }
        }

        [XmlElement("closed")]
        public string xml_closed
        {
            get
            {
                return this.closed == true ? "1" : "0";
            }
            set
            {
                // Only the exact text "1" sets the flag. Anything else, including "true" or null,
                // clears it.
                this.closed = value == "1" ? true : false;
            }
        }

        [XmlIgnore()]
        [Field(SearchOrder = FieldSearchOrder.Second)]
        public bool closed { get; set; }

        [XmlElement("marked")]
        public string xml_marked
        {
            get
            {
                return this.marked == true ? "1" : "0";
            }
            set
            {
                // Same rule as closed: only "1" counts as true.
                this.marked = value == "1" ? true : false;
            }
        }

        [XmlIgnore()]
        [Field(SearchOrder = FieldSearchOrder.Second)]
        public bool marked { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            return String.Format("{0} № {1} вiд {2:dd.MM.yyyy HH:mm}", this.GetType().Name, this.docnum, this.docdate);
        }

        public override int GetHashCode()
        {
            // The hash uses the same type and number that Equals compares, so equal documents hash
            // alike. A null number still hashes as "TypeName_".
            return (GetType().Name + "_" + this.docnum).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The runtime types must match exactly, so a subclass never equals its base even when
            // the numbers match.
            if (this.GetType() == obj.GetType())
                return (this.docnum == (obj as wfDocument).docnum);
            return false;
        }

        #region Get document

        public static wfDocument GetDoc(string class_name, string docnum, bool fillRef = false)
        {
            if (class_name == null || class_name.Trim() == "" || docnum == null || docnum.Trim() == "")
                return null;
            // A short name such as "Act" becomes "DalvaTix.AppForestry.DataObjects.Documents.Act".
            if (!class_name.Contains("."))
                class_name = "DalvaTix.AppForestry.DataObjects.Documents." + class_name;
            // The number is unique, so at most one row is expected. fillRef is passed on to the
            // store unchanged.
            var doc = wfSqlManager.DataStore.Select(Type.GetType(class_name), "docnum", docnum, -1, -1, fillRef).FirstOrDefault();
            // This returns null when nothing matches or the row is not a document.
            if (!(doc is wfDocument))
                return null;
            return (doc as wfDocument);
        }

        #endregion

        /// <summary>
        /// Обновление документа
        /// </summary>
        protected override void Update()
        {
            // The document row is written first. Its table rows are then deleted and inserted
            // again, rather than updated in place.
            wfSqlManager.DataStore.Update(this, false, null);

            // Поддержка обновления табличных данных
            // - получаем список всех свойств класса wfDocument
            PropertyInfo[] props = this.GetType().GetProperties();
            // - находим свойства, содержащие массивы wfDocumentTable
            var data_props = from property in props
                             where property.PropertyType.IsArray == true
                             where property.PropertyType.GetElementType().IsSubclassOf(typeof(wfDocumentTable))
                             select property;

            // - обновляем все массивы
            foreach (var property in data_props.ToArray())
            {
                // Для начала удаляем все данные связанные с документом
                wfSqlManager.DataStore.Delete(property.PropertyType.GetElementType(), "parent_id", this.id);
                // Далее получаем массив записей
                var values = (property.GetValue(this, null) as wfDocumentTable[]);
                // A null array still leaves the old rows deleted, so that table ends up empty.
                if (values != null)
                {
                    // и заносим всю информацию в SQL таблицу
                    foreach (var value in values)
                    {
                        // This ties each row to the document through its id, which comes from the
                        // last part of the number.
                        value.parent_id = this.id;
                        wfSqlManager.DataStore.Insert(value);
                    }
                }
            }
        }

        #endregion
    }
}
