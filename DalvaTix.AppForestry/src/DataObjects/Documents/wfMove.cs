/*
 * Implements a stock movement document that moves labelled goods from a source store to a
 * destination store, and keeps a linked wfTTN document in step with it. CreateDoc asks the user
 * for the source store and saves a new empty document, and AddNewRow then adds one line per label.
 * Plain Save numbers, dates and saves the TTN before the document itself. Save(bool) posts the
 * document: it validates the lines, then in one transaction writes label registry rows, records
 * remainders on the parent labels that lines were split from, closes both documents and registers
 * them for exchange. GetBarcodeData packs the lines together with those parent remainders.
 */
using System;
using System.Linq;
using Resco.Controls.MessageBox;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Helpers;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Objects;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	[Entity(NameInStore = "wf_Move")]
	[Exchange(Import = true, Export = true)]
	public class wfMove : wfOperation
	{
		private wfTTN __ttn;
		private wfMoveNomenclature[] _nomenclature;

		/// <summary>
		/// Hides the base store_id only to map the source store to the store_from_id column, and
		/// the value is still kept in the base property.
		/// </summary>
		[Field(FieldName = "store_from_id", SearchOrder = FieldSearchOrder.First)]
		public new int store_id
		{
			get
			{
				return base.store_id;
			}
			set
			{
				base.store_id = value;
			}
		}
		[Field]
		public int destination_store_id { get; set; }
		/// <summary>
		/// Looked up by id in the data store on every read, with no caching, and the setter stores
		/// only the id.
		/// </summary>
		[XmlIgnore]
		public wfStore destination_store
		{
			get
			{
				return wfSqlManager.DataStore.Select<wfStore>(destination_store_id);
			}
			set
			{
				destination_store_id = value.id;
			} 
		}

		/// <summary>
		/// XML serialization goes through this string form, because the DateTime property below is
		/// marked XmlIgnore, and the helpers convert in both directions.
		/// </summary>
		[XmlElement("additional_doc_date")]
		public string xml_additional_doc_date
		{
			get
			{
				return DateTimeHelper.DateTimeFormat(additional_doc_date);
			}
			set
			{
				additional_doc_date = StringHelper.DateTimeFormat(value);
			}
		}
		[XmlIgnore, Field]
		public DateTime additional_doc_date
		{
			get
			{
				return __additional_doc_date;
			}

			set
			{
				__additional_doc_date = value;
			}
		}
		[Field(Length = 15)]
		public string additional_doc_num { get; set; }
		[Field(Length = 15)]
		public string ttn_doc_num { get; set; }
		/// <summary>
		/// Loaded lazily by ttn_doc_num and cached in __ttn. If the lookup does not yield a wfTTN,
		/// an unsaved TTN with an empty docnum is built from this document's store and subdivision,
		/// and Save later gives it an id and a docnum. Because the result is cached, changing
		/// ttn_doc_num afterwards does not reload it.
		/// </summary>
		[XmlIgnore]
		public wfTTN ttn
		{
			get
			{
				if (__ttn == null)
				{
					wfDocument doc = wfDocument.GetDoc("wfTTN", ttn_doc_num, false);
					if (doc is wfTTN)
						__ttn = (wfTTN)doc;
					else
						__ttn = new wfTTN
						{
							docnum = "", 
							pda_id = wfSystem.myPDA.id,
							store_id = store_id,
							subdivision_id = subdivision_id,
							delivery_term_id = -1,
							type = wfTTNType.Auto,
							create_date = DateTime.Now,
							create_version = wfSystem.Version.ToString(),
							trailer_type = -1
						};
				}
				return __ttn;
			}
			set
			{
				__ttn = value;
				ttn_doc_num = value.docnum;
			}
		}
		[Field]
		public string journal_num { get; set; }
		[XmlIgnore]
		public wfJournal journal
		{
			get
			{
				// Returns null when no journal number is set, otherwise the first wfJournal_Move
				// whose docnum matches.
				return journal_num == null ? null : wfSqlManager.DataStore.Select<wfJournal_Move>("docnum", journal_num, false).FirstOrDefault();
			}
			set
			{
				journal_num = value.docnum;
			}
		}

		/// <summary>
		/// Rows are selected by parent_id equal to this document's id on first read and then
		/// cached. The setter only replaces the cache, so rows must be saved on their own, as
		/// AddNewRow does.
		/// </summary>
		[Reference(typeof(wfMoveNomenclature), "parent_id", CascadeDelete = true, ReferencedField = "id", Autofill = true)]
		public wfMoveNomenclature[] nomenclature
		{
			get
			{
				return _nomenclature ?? (_nomenclature = wfSqlManager.DataStore.Select<wfMoveNomenclature>("parent_id", id).ToArray());
			}
			set
			{
				_nomenclature = value;
			}
		}

        public override string ToString()
        {
            return string.Format("Перемiщення № {0} вiд {1:dd.MM.yyyy HH:mm}", docnum, docdate);
        }

        /// <summary>
        /// OnBeforeImport runs on the lines and the destination store before the base insert.
        /// </summary>
        public override void Add()
        {
            OnBeforeImport(nomenclature, destination_store_id);
            base.Add();
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or no store is picked. The id comes from the
        /// PDA's counter before GenerateDocnum and Save are called. The new document has an empty
        /// line array and no destination.
        /// </summary>
        public static wfMove CreateDoc()
        {
            wfStoreChoice f = new wfStoreChoice("Пункт навантаження");
            if (f.ShowDialog() == DialogResult.OK && f.Result != null)
            {
                wfMove doc = new wfMove
                {
                    nomenclature = new wfMoveNomenclature[] { },
                    docdate = DateTime.Now,
                    subdivision_id = wfSystem.mySubDivision.id,
                    store = f.Result,
                    destination_store_id = -1,
                    person_id = -1,
                    additional_doc_date = new DateTime(1900, 1, 1),
                    pda_id = wfSystem.myPDA.id,
                    ttn_doc_num = "",
                    create_date = DateTime.Now,
                    create_version = wfSystem.Version.ToString(),
                    id = wfSystem.myPDA.getNextDocNum(typeof(wfMove))
                };
                doc.GenerateDocnum(); doc.Save(); return doc;
            }
            else return null;
        }

        /// <summary>
        /// A TTN with an id below 1, such as the one the ttn getter builds, gets an id and a docnum
        /// first. The TTN then takes this document's date and is saved before the document.
        /// ttn_doc_num is refreshed so a later reload finds the same TTN.
        /// </summary>
        public override void Save()
        {
            if (ttn.id < 1)
            {
                ttn.id = wfSystem.myPDA.getNextDocNum(typeof(wfTTN));
                ttn.GenerateDocnum();
            }
            ttn.docdate = docdate;
            ttn.Save();
            ttn_doc_num = ttn.docnum;
            base.Save();
        }

        /// <summary>
        /// The TTN row is deleted before the document itself.
        /// </summary>
        public override void Delete()
        {
            if (ttn != null) wfSqlManager.DataStore.Delete(ttn);
            base.Delete();
        }

        /// <summary>
        /// Posting an already closed document returns without doing anything.
        /// </summary>
        public override void Save(bool register)
        {
            if (closed) return;
            if (nomenclature == null || nomenclature.Length == 0)
            {
                // If the user answers yes, posting is refused with an exception. Otherwise Delete
                // runs and the empty document is removed.
                if (MessageBoxEx.ShowYesCancel("Документ пустий ...", "Продовжити", "Видалити")) throw new Exception("Неможливо провести порожнiй документ!"); Delete();
            }
            else
            {
                if (subdivision == null) throw new Exception("Неможливо провести документ - вiдсутнiй пiдроздiл!");
                if (store == null) throw new Exception("Неможливо провести документ - вiдсутнiй склад-вiдправник!");
                if (destination_store == null) throw new Exception("Неможливо провести документ - вiдсутнiй склад-отримувач!");
                // CheckMultipleDocs returns an empty string when there is no conflict, and any
                // other text becomes the exception message.
                var res = CheckMultipleDocs(nomenclature.Select(n => new wfLabelRegistry(n.number, n.parent_label)).ToArray(), "Перемiщення");
                if (res != "") throw new Exception(res);
                foreach (var n in nomenclature)
                {
                    // A line with parent_label above 0 is split off from another label. Its own
                    // number must still be unused, and the parent label must already exist.
                    if (n.parent_label > 0)
                    {
                        if (!wfLabelRegistry.CheckLabel(n.number)) throw new Exception("Неможливо провести перемiщення частинами - бирка за № " + n.number + " вже використана!");
                        if (wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label) == null) throw new Exception("Неможливо провести перемiщення частинами - не знайдено бирку за № " + n.parent_label + ", вiд якої вiдокремлюється бирка за № " + n.number);
                    }
                }
                // If posting fails, the rows written in the transaction are rolled back and the
                // closed flags are reset, so the document can be posted again.
                wfSqlManager.DataStore.BeginTransaction();
                try
                {
                    // The posting time replaces the dates of both documents. The same docdate
                    // stamps every registry row written below, and GetBarcodeData later matches
                    // the parent remainder rows on it.
                    ttn.docdate = docdate = DateTime.Now;
                    foreach (var n in nomenclature)
                    {
                        // When a registry entry exists for the line's parent_label, a new label is
                        // registered under the line's number. It inherits the parent's field and
                        // ticket and gets one child row and one history row at the destination
                        // store. Otherwise the line's own label is updated.
                        wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label, false);
                        if (lr != null)
                        {
                            wfLabelRegistry lrNew = new wfLabelRegistry
                            {
                                id = n.number,
                                field_id = lr.field_id,
                                wood_ticket_docnum = lr.wood_ticket_docnum,
                                parent_id = n.parent_label,
                                labels = new[] { new wfLabelRegistryChild(this, n) },
                                history = new[] { new wfLabelHistory {
                                docnum = docnum,
                                doctype = "wfMove",
                                parent_id = n.number,
                                reg_datetime = docdate,
                                spec_num = "",
                                status = wfProductionStatus.Standart,
                                store_id = destination_store_id
                            } }
                            };
                            lrNew.Save(true);
                            n.reg_datetime = docdate;
                        }
                        else
                        {
                            wfLabelRegistry lrParent = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
                            // A new child row is added only when the line's status differs from
                            // the label's latest child. A history row at the destination is always
                            // written.
                            wfLabelRegistryChild LRC = lrParent.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
                            if (n.status != LRC.status)
                            {
                                wfSqlManager.DataStore.Insert(new wfLabelRegistryChild(this, n));
                                wfExchange.Register(lrParent);
                                n.reg_datetime = docdate;
                            }
                            wfSqlManager.DataStore.Insert(new wfLabelHistory
                            {
                                docnum = docnum,
                                doctype = "wfMove",
                                parent_id = n.number,
                                reg_datetime = docdate,
                                spec_num = "",
                                status = n.status,
                                store_id = destination_store_id
                            });
                        }
                    }
                    // Split lines are grouped by parent label and their volumes are summed. For
                    // example, lines of 3.0 and 2.0 cut from a parent whose latest child holds
                    // 10.0 give one new child row with delta_volume 5.0 and volume 5.0.
                    var grouped = nomenclature.Where(n => n.parent_label > 0).GroupBy(n => new { n.parent_label }).Select(grp => new { parent_label = grp.Key.parent_label, volume = grp.Sum(n => n.volume) }).ToArray();
                    foreach (var gr in grouped)
                    {
                        var lrParent = wfSqlManager.DataStore.Select<wfLabelRegistry>(gr.parent_label);
                        var LRC = lrParent.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
                        var use_sort = false;
                        // use_sort stays false if reading the production throws. The sort is kept
                        // only for stacks that use sorts, and otherwise it is written as -1.
                        try
                        {
                            use_sort = LRC.production.use_sort && LRC.production.type == wfTypeProduction.Stack;
                        }catch{ }
                        wfSqlManager.DataStore.Insert(new wfLabelRegistryChild
                        {
                            parent_id = lrParent.id,
                            reg_datetime = docdate,
                            breed_id = LRC.breed_id,
                            production_id = LRC.production_id,
                            sort_id = use_sort ? LRC.sort_id : -1,
                            diameter_group_id = -1,
                            height_class_id = -1,
                            diameter = 0,
                            width = LRC.width,
                            koef = LRC.koef,
                            delta_volume = gr.volume,
                            volume = LRC.volume - gr.volume,
                            status = wfProductionStatus.Standart,
                            docnum = docnum,
                            doctype = "wfMove"
                        }
                        .RecalculateThis());
                        wfExchange.Register(lrParent);
                    }
                    // The posting user is recorded. The TTN is closed and saved before the
                    // document is closed, saved and registered, and only then is the transaction
                    // committed.
                    user_id = wfSystem.myUser.id;
                    person_id = wfSystem.myUser.person_id;
                    ttn.closed = true;
                    ttn.Save(true);
                    closed = true;
                    base.Save();
                    wfExchange.Register(this);
                    wfSqlManager.DataStore.Commit();
                }
                catch (Exception exc)
                {
                    wfSqlManager.DataStore.Rollback();
                    closed = false;
                    ttn.closed = false;
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Starts from the base helper's objects for the lines. For each distinct parent label it
        /// adds the parent registry entry, with its labels replaced in memory by the single child
        /// row whose reg_datetime equals docdate, which is the remainder written during posting. A
        /// parent is skipped if either row is missing.
        /// </summary>
        public override byte[] GetBarcodeData()
        {
            List<wfDataObject> obj = GetBarcodeData(nomenclature, destination_store_id);
            long[] numbers = nomenclature.Where(n => n.parent_label > 0).Select(n => n.parent_label).Distinct().ToArray();
            foreach (long number in numbers)
            {
                wfLabelRegistry lrParent = wfSqlManager.DataStore.Select<wfLabelRegistry>(number, false);
                wfLabelRegistryChild lrc = wfSqlManager.DataStore.Select<wfLabelRegistryChild>(new FilterCondition[]{
                    new FilterCondition("parent_id", number),
                    new FilterCondition("reg_datetime", docdate)
                }).FirstOrDefault();
                if (lrParent != null && lrc != null)
                {
                    lrParent.labels = new[] { lrc };
                    obj.Add(lrParent);
                }
            }
            byte[] result = wfExchange.CompressData(obj.ToArray());
            return result;
        }

        public override void Print()
        {
            wfPrinterManager.TTNPrint.Print(this, ttn);
        }

        public override wfNomenclature AddNewRow(wfLabelRegistryChild lrc)
        {
            var wfn = nomenclature.FirstOrDefault(n => n.number == lrc.parent_id);
            if (wfn == null)
            {
                List<wfMoveNomenclature> NL = nomenclature.ToList();
                int lno = NL.Count > 0 ? NL.Max(n => n.line_no) + 1 : 1;
                wfn = new wfMoveNomenclature(id, lno, lrc);
                wfn.Save();
                NL.Add(wfn);
                nomenclature = NL.ToArray();
            }
            return wfn;
        }

        public override bool CheckLabel(wfLabelRegistry label, out string err_msg)
        {
            var hlabels = label.history;
            // A label whose latest history entry has a doctype starting with wfMove is rejected
            // unless the source store is of type Trill. Every other case goes to the base check.
            var lastH = hlabels.OrderByDescending(h => h.reg_datetime).FirstOrDefault();
            if (store.type != wfTypeStore.Trill && lastH != null && lastH.doctype.StartsWith("wfMove"))
            {
                err_msg = "Бирка за № " + label.id.ToString("D9") + " вже вивезена.";
                return false;
            }
            else return base.CheckLabel(label, out err_msg);
        }

        /// <summary>
        /// Backing field for additional_doc_date, which starts at 1 January 1900.
        /// </summary>
        private DateTime __additional_doc_date = new DateTime(1900, 1, 1);

	}
}
