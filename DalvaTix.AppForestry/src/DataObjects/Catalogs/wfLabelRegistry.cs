namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    #region Using Directives

    using System.Linq;
    using System.Xml.Serialization;
    using Resco.Controls.MessageBox;
    using OpenNETCF.ORM;

    using DalvaTix.AppForestry.Exchange;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using DalvaTix.AppForestry.DataObjects.Documents;

    #endregion

    /// <summary>
    /// Описание бирки
    /// </summary>
    [Entity(NameInStore = "wf_LabelRegistry")]
    [Exchange(Import = true, Export = true)]
    public class wfLabelRegistry : wfDataObject
    {
        #region Constructors (3) 

        /// <summary>
        /// Конструктор
        /// </summary>
        public wfLabelRegistry()
        {
            // An id and parent_id of 0 mean no tag and no stack yet. A field_id of -1 marks "no
            // plot", because field then finds no row.
            id = 0;
            parent_id = 0;
            field_id = -1;
            wood_ticket_docnum = "";
        }

        /// <summary>
        ///  Конструктор
        /// </summary>
        /// <param name="num"></param>
        public wfLabelRegistry(long num)
            : this()
        {
            id = num;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="num"></param>
        /// <param name="parent"></param>
        public wfLabelRegistry(long num, long parent)
            : this(num)
        {
            parent_id = parent;
        }

        #endregion Constructors 

        #region Properties (10) 

        public override string ToString()
        {
            // The tag number is padded with zeros to nine digits, so 1234 gives "000001234". name
            // and the status messages use the same format.
            return id.ToString("D9");
        }

        /// <summary>
        /// Порядковый номер бирки
        /// </summary>
        [Field(IsPrimaryKey = true)]
        public long id { get; set; }
        /// <summary>
        /// Имя записи
        /// </summary>
        public string name
        {
            get
            {
                return id.ToString("D9");
            }
            set
            {
            }
        }

        /// <summary>
        /// Помечен на удаление
        /// </summary>
        [XmlElement("marked")]
        public string xml_marked
        {
            get
            {
                // The XML form of marked is "1" or "0". On read, any value other than "1" becomes
                // false.
                return marked ? "1" : "0";
            }
            set
            {
                marked = (value == "1");
            }
        }

        /// <summary>
        /// Помечен на удаление (сервисное поле)
        /// </summary>
        [Field]
        [XmlIgnore]
        public bool marked { get; set; }
        /// <summary>
        /// Номер чекового билета на поставку
        /// </summary>
        [Field(Length = 15)]
        public string wood_ticket_docnum { get; set; }
        /// <summary>
        /// Чековый билет на поставку
        /// </summary>
        [XmlIgnore]
        public wfWoodTicket wood_ticket
        {
            get
            {
                // Looks the ticket up by its docnum each time it is read, so nothing is cached
                // between reads.
                return (wfWoodTicket)wfDocument.GetDoc("wfWoodTicket", wood_ticket_docnum, true);
            }
            set
            {
                wood_ticket_docnum = value.docnum;
            }
        }
        /// <summary>
        /// id участка
        /// </summary>
        [Field]
        public int field_id { get; set; }
        /// <summary>
        /// участок рубки сырья
        /// </summary>
        [XmlIgnore]
        public wfField field
        {
            get
            {
                // Queried on every read. If field_id is -1 or points to nothing, the result is
                // null.
                return wfSqlManager.DataStore.Select<wfField>(field_id, false);
            }
            set
            {
                field_id = value.id;
            }
        }
        /// <summary>
        /// id штабеля, в котором находится бирка.
        /// </summary>
        [Field]
        public long parent_id { get; set; }
        /// <summary>
        /// Журнал перемещения бирки.
        /// </summary>
        [Reference(typeof(wfLabelRegistryChild), "parent_id", ReferencedField = "id", CascadeDelete = true, Autofill = true)]
        public wfLabelRegistryChild[] labels { get; set; }
        /// <summary>
        /// История движения бирки
        /// </summary>
        [XmlIgnore]
        [Reference(typeof(wfLabelHistory), "parent_id", ReferencedField = "id", CascadeDelete = true, Autofill = true)]
        public wfLabelHistory[] history { get; set; }
        /// <summary>
        /// Derived values read by the printed forms (not stored, not exchanged)
        /// </summary>
        [XmlIgnore] public wfLabelRegistryChild nomenclature { get { return GetLastNotRemovedChild(); } }
        [XmlIgnore] public wfLabelHistory labelhistory { get { return history == null ? null : history.OrderByDescending(h => h.reg_datetime).FirstOrDefault(); } }
        [XmlIgnore] public string quarter { get { return field == null ? null : field.quarter_name; } }
        [XmlIgnore] public string compartment { get { return field == null ? null : field.section_name; } }
        [XmlIgnore] public string subcompartment { get { return field == null ? null : field.field_name; } }
        [XmlIgnore] public int production_id { get { return nomenclature == null ? -1 : nomenclature.production_id; } }
        [XmlIgnore] public int breed_id { get { return nomenclature == null ? -1 : nomenclature.breed_id; } }
        #endregion Properties 

        #region Methods (3) 

        public static bool CheckLabel(long num)
        {
            #region Проверка наличия в стоиках излишков

            // The number is rejected if it falls inside any used range, bounds included. For
            // example, a range 100..200 rejects both 100 and 200.
            if (wfSystem.myPDA.used_labels.FirstOrDefault(ul => ul.label_from <= num && num <= ul.label_to) != null)
                return false;

            #endregion

            #region Проверка наличия в базе КПК

            // A tag already stored on the handheld is rejected too. true means the number is free
            // on both checks.
            if (wfSqlManager.DataStore.Select<wfLabelRegistry>(num, false) != null)
                return false;

            #endregion

            return true;
        }

        /// <summary>
        /// Проверяет данные о бирки на ее наличие и ,при необходимости  запрашивает данные о бирке с предприятия
        /// </summary>
        /// <param name="label_id"></param>
        /// <returns></returns>
        public static wfLabelRegistry FindLabel(long label_id, out bool fetchRequested)
        {
            fetchRequested = false;
            // An existing tag with no movement records counts as missing, so the user is asked to
            // fetch it as well.
            wfLabelRegistry result = wfSqlManager.DataStore.Select<wfLabelRegistry>(label_id);
            if (result == null  || result.labels.Length == 0)
            {
                // fetchRequested reports only whether the user agreed to the remote fetch. It does not
                // report whether the fetch succeeded, and result can still be null.
                fetchRequested = MessageBoxEx.ShowYesCancel("В базi даних КПК вiдсутнi облiковi данi.\n\nЗавантажити через GSM зв'язок?", true, new string[] { "Так", "Нi" });
                if (fetchRequested)
                {
                    wfExchange.DoExchange(label_id);
                    // Re-reads the tag after the exchange, because the exchange writes to the
                    // store rather than returning the tag.
                    result = wfSqlManager.DataStore.Select<wfLabelRegistry>(label_id);
                }
            }
            return result;
        }

        /// <summary>
        /// Обновляет данные о бирке
        /// </summary>
        protected override void Update()
        {
            foreach (wfLabelRegistryChild doc_link in this.labels)
            {
                // Each record is tied to this tag before it is saved.
                doc_link.parent_id = this.id;
                // Если проверяемый документ был привязан к бирке, то его привязка удаляется
                // Это может произойти в случае закрытия ведомости
                if (!string.IsNullOrEmpty(doc_link.docnum) && !string.IsNullOrEmpty(doc_link.doctype))
                    wfLabelRegistryChild.Delete(this.id, doc_link.docnum, doc_link.doctype);
                // Если бирка с таким временем передвижения уже существует, она удаляется
				wfLabelRegistryChild.Delete(this.id, doc_link.reg_datetime);
                // Если запись не помечена на удаление, вноситься информация о перемещении бирки в базу данных
                if (!doc_link.marked)
                    wfSqlManager.DataStore.Insert(doc_link);
            }
            // Если бирка была уничтожана, то она не имеет документов привязки
            // В таком случае запись о бирке удаляется
            wfLabelRegistry check = wfSqlManager.DataStore.Select<wfLabelRegistry>(this.id);
            {
                // The tag is read again after its records change. If no movement records remain,
                // the tag row itself is deleted instead of updated.
                if (check.labels.Length > 0)
                    wfSqlManager.DataStore.Update(this, false, null);
                else
                    wfSqlManager.DataStore.Delete(this);
            }
        }

        public static string StatusMessage(long id, wfProductionStatus status)
        {
            switch (status)
            {
                case wfProductionStatus.Violation:
                    // Every number is shown with nine digits. Statuses not listed here return an
                    // empty string, which callers can take as "nothing to report".
                    return string.Format("Бирка за № {0:D9} занесена до червоного реєстру.\r\nХарактеристика промаркованої продукції піддається сумніву.\r\nЗдійсніть пересортування деревини.", id);
                case wfProductionStatus.Sale:
                    return string.Format("Бирка за № {0:D9} вже продана.", id);
                case wfProductionStatus.Saw:
                    return string.Format("Бирка за № {0:D9} списана пiсля розкряжування.", id);
                case wfProductionStatus.NumberChange:
                    return string.Format("Номер {0:D9} бiльше не дiйсний", id);
                case wfProductionStatus.WriteOff:
                    return string.Format("Бирка за № {0:D9} списана.", id);
                default:
                    return "";
            }
        }

        public wfStore FindStore()
        {
            // Goes through the history from newest to oldest and returns the first store that
            // still exists. It returns null if none is found.
            return (from h in this.history orderby h.reg_datetime descending select wfSqlManager.DataStore.Select<wfStore>(h.store_id)).FirstOrDefault(store => store != null);
        }

        public wfLabelRegistryChild GetLastNotRemovedChild()
        {
            // The last record that is not marked. This relies on the order the labels array was
            // filled in, and gives null when there are no labels.
            return this.labels == null ? null : this.labels.LastOrDefault(x => x.xml_marked != "1");
        }
        #endregion Methods 
    }
}
