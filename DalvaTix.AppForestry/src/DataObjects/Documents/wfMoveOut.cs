/*
 * Records a shipment of timber labels from a source store to a destination subdivision and catalog
 * object, stored through the OpenNETCF ORM and marked for exchange import and export. A linked
 * waybill (wfTTN) is loaded lazily by its number, or built in memory when none is found, and is
 * saved before the document on every plain Save. Posting through Save(true) checks the rows and
 * references. Then, in one transaction, it registers split labels as new registry entries and logs
 * status changes and history for whole labels. It also writes a reduced-volume entry on each
 * parent label, closes the waybill and the document, and registers them for exchange. Barcode data
 * bundles the rows with the parent-label entries written at the document date.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Helpers;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Systems.Printer;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	#region Класс:	wfMoveOut 
	/// <summary>
	/// Документ - Вивезение
	/// </summary>
	[Exchange(Import = true, Export = true)]
	[Entity(NameInStore = "wf_MoveOut")]
	public class wfMoveOut : wfOperation
	{
		#region Реквизиты
		/// <summary>
		/// Stored in column subdiv_from_id but delegates to the base property, so base-class code
		/// and this column read the same value.
		/// </summary>
		[Field(FieldName = "subdiv_from_id")]
		public new int subdivision_id { get { return base.subdivision_id; } set { base.subdivision_id = value; } }

		/// <summary>
		/// Same delegation for the source store, stored as store_from_id and searched in ascending
		/// order.
		/// </summary>
		[Field(FieldName = "store_from_id", SearchOrder = FieldSearchOrder.Ascending)]
		public new int store_id { get { return base.store_id; } set { base.store_id = value; } }

		[Field] //id куди вивозимо
		public int subdiv_to_id { get; set; }
		
		[XmlIgnore]
		public wfSubDivision subdiv_to
		{
			// Not cached: every read runs a fresh query by subdiv_to_id.
			get { return wfSqlManager.DataStore.Select<wfSubDivision>(subdiv_to_id); }
			set { subdiv_to_id = value.id; }
		}

		[Field] //склад кудививозимо
		public int destination_id { get; set; }
		[Field] //Клас приймача вивозу
		public string destination_class { get; set; }

		[XmlIgnore]
		public wfCatalog destination
		{
			// Resolved from the class name plus id; the setter stores the runtime type name, so
			// the "wfStore" comparisons elsewhere in this class depend on it.
			get { return wfCatalog.GetObject(destination_class, destination_id); }
			set { destination_id = value.id; destination_class = value.GetType().Name; }
		}

		/// <summary>
		/// XML carries the date as a string converted with DateTimeFormat in both directions, while
		/// the DateTime property itself is excluded from XML.
		/// </summary>
		[XmlElement("additional_doc_date")]
		public string xml_additional_doc_date { get { return additional_doc_date.DateTimeFormat(); } set { additional_doc_date = value.DateTimeFormat(); } }
		[Field]
		[XmlIgnore]
		public DateTime additional_doc_date
		{
			get { return __additional_doc_date; }
			set { __additional_doc_date = value; }
		}
		/// <summary>
		/// Starts at 1900-01-01, the same value CreateDoc assigns when no additional document date
		/// is given.
		/// </summary>
		DateTime __additional_doc_date = new DateTime(1900, 1, 1);

		[Field(Length = 15)]
		public string additional_doc_num { get; set; }
		[Field(Length = 15)]
		public string ttn_doc_num { get; set; }
		[XmlIgnore]
		private wfTTN __ttn = null;
		[XmlIgnore]
		public wfTTN ttn
		{
			get
			{
				// Built once and cached; if no wfTTN matches ttn_doc_num, an unsaved auto-type
				// waybill copies the current store and subdivision, and Save later gives it an id
				// and number.
				if (__ttn == null)
				{
					wfDocument d = wfDocument.GetDoc("wfTTN", ttn_doc_num, false);
					if (d is wfTTN) __ttn = (wfTTN)d;
					else __ttn = new wfTTN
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
				// Keeps the stored number in step with the assigned waybill so the getter finds it
				// again after a reload.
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
				// Looked up by docnum in the wfJournal_MoveOut table; yields null when no journal
				// number is set.
				if (journal_num != null) return wfSqlManager.DataStore.Select<wfJournal_MoveOut>("docnum", journal_num, false).FirstOrDefault();
				else return null;
			}
			set
			{
				journal_num = value.docnum;
			}
		}

		[Reference(typeof(wfMoveOutNomenclature), "parent_id", CascadeDelete = true, ReferencedField = "id", Autofill = true)]
		public wfMoveOutNomenclature[] nomenclature
		{
			// Rows are queried by parent_id once and then cached; assigning the property replaces
			// the cache without touching storage.
			get { return _nomenclature ?? (_nomenclature = wfSqlManager.DataStore.Select<wfMoveOutNomenclature>("parent_id", id).ToArray()); }
			set { _nomenclature = value; }
		}
		private wfMoveOutNomenclature[] _nomenclature;
		#endregion

		#region Переопределения
		public override string ToString()
		{
			return String.Format("Вивезення № {0} вiд {1:dd.MM.yyyy HH:mm}", docnum, docdate);
		}

		public override void Add()
		{
			// Passes the destination store id to OnBeforeImport only when the destination is a
			// store, otherwise -1.
			OnBeforeImport(nomenclature, destination_class == "wfStore" ? destination_id : -1);
			base.Add();
		}

		/// <summary>
		/// Returns null if the store dialog is cancelled or nothing is chosen; the id comes from
		/// the handheld's per-type counter before the number is generated and the document saved.
		/// </summary>
		public static wfMoveOut CreateDoc()
		{
			wfStoreChoice sch = new wfStoreChoice("Пункт навантаження");
			if (sch.ShowDialog() == DialogResult.OK && sch.Result != null)
			{
				wfMoveOut d = new wfMoveOut()
				{
					nomenclature = new wfMoveOutNomenclature[] { },
					docdate = DateTime.Now,
					pda_id = wfSystem.myPDA.id,
					person_id = -1,
					subdivision_id = wfSystem.mySubDivision.id,
					store = sch.Result,
					subdiv_to_id = -1,
					destination_id = -1,
					additional_doc_date = new DateTime(1900, 1, 1),
					ttn_doc_num = "",
					create_date = DateTime.Now,
					create_version = wfSystem.Version.ToString()
				};
				d.id = wfSystem.myPDA.getNextDocNum(typeof(wfMoveOut));
				d.GenerateDocnum();
				d.Save();
				return d;
			}
			return null;
		}

		public override void Save()
		{
			// A waybill without an id gets one and a number here; it is saved first so ttn_doc_num
			// holds its final number when the document row is written.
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

		public override void Delete()
		{
			if (ttn != null) wfSqlManager.DataStore.Delete(ttn);
			base.Delete();			
		}

		public override void Save(bool register)
		{
			// Posting a closed document does nothing.
			if (closed)
				return;
			//Проверка документа перед проведением
			if (nomenclature == null || nomenclature.Length == 0)
			{
				// Depending on the answer, either throws or deletes the document; after Delete no
				// posting happens, because the remaining checks are else-branches.
				if (MessageBoxEx.ShowYesCancel("Документ пустий ...", new string[] { "Продовжити", "Видалити" }))
					throw new Exception("Неможливо провести порожнiй документ!");
				Delete();
			}
			else if (subdivision == null)
				throw new Exception("Неможливо провести документ - вiдсутнiй пiдроздiл-вiдправник!");
			else if (store == null)
				throw new Exception("Неможливо провести документ - вiдсутнiй склад-вiдправник!");
			else if (subdiv_to == null)
				throw new Exception("Неможливо провести документ - вiдсутнiй пiдроздiл-отримувач!");
			else if (destination == null)
				throw new Exception("Неможливо провести документ - вiдсутнiй склад-отримувач!");
			else
			{
				string check;
				// Each row is passed as a number/parent-label pair; any non-empty message aborts
				// posting.
				if ((check = CheckMultipleDocs(nomenclature.Select(n => new wfLabelRegistry(n.number, n.parent_label)).ToArray(), "Вивезення")) != "")
					throw new Exception(check);

				foreach (wfMoveOutNomenclature n in nomenclature)
				{
					// Split rows need a still-unused label number and an existing parent label in
					// the registry.
					if (n.parent_label > 0)
					{
						if (!wfLabelRegistry.CheckLabel(n.number))
							throw new Exception("Неможливо провести вивезення частинами - бирка за № " + n.number + " вже використана!");
						if (wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label) == null)
							throw new Exception("Неможливо провести вивезення частинами - не знайдено бирку за № " + n.parent_label + ", вiд якої вiдокремлюється бирка за № " + n.number);
					}
				}

				// If any step below throws, the rows written in the transaction are rolled back
				// and both the document and the waybill are marked open again before rethrowing.
				wfSqlManager.DataStore.BeginTransaction();
				try
				{
					// The posting moment replaces docdate for both documents and becomes every
					// reg_datetime written below; GetBarcodeData later finds parent entries by
					// this exact time.
					ttn.docdate = docdate = DateTime.Now;
					foreach (wfMoveOutNomenclature n in nomenclature)
					{
						//Регистры
						wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.parent_label, false);
						// A found parent means the row is split off it: a new registry entry keyed
						// by the row number inherits the field and wood ticket and gets one child
						// entry and one history line with Standart status.
						if(lr != null)
						{
							wfLabelRegistry lr_new = new wfLabelRegistry()
							{
								id = n.number,
								field_id = lr.field_id,
								wood_ticket_docnum = lr.wood_ticket_docnum,
								parent_id = n.parent_label,
								labels = new wfLabelRegistryChild[] { new wfLabelRegistryChild(this, n) },
								history = new wfLabelHistory[] { 
								new wfLabelHistory
								{
									docnum = this.docnum,
									doctype = "wfMoveOut",
									parent_id = n.number,
									reg_datetime = docdate,
									spec_num = "",
									status = wfProductionStatus.Standart,
									store_id = destination_class == "wfStore" ? destination_id : -1
								}
								}
							};
							lr_new.Save(true);
							n.reg_datetime = docdate;
						}
						else
						{
							// Whole label: a child entry is added only when the row status differs
							// from the latest one by reg_datetime, but a history line is always
							// added.
							wfLabelRegistry lrh = wfSqlManager.DataStore.Select<wfLabelRegistry>(n.number);
							var lrc = lrh.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
							if (lrc != null && n.status != lrc.status)
							{
								wfSqlManager.DataStore.Insert(new wfLabelRegistryChild(this, n));
								wfExchange.Register(lrh);
								n.reg_datetime = docdate;
							}
							//Держим историю перемещений бирки
							wfSqlManager.DataStore.Insert(new wfLabelHistory
							{
								docnum = this.docnum,
								doctype = "wfMoveOut",
								parent_id = n.number,
								reg_datetime = docdate,
								spec_num = "",
								status = n.status,
								store_id = destination_class == "wfStore" ? destination_id : -1
							});
						}
					}

					//Уменьшаем объём у родителя
					var childs = (from n in nomenclature where n.parent_label > 0 select n).GroupBy(n => new { n.parent_label }).Select(grp => { return new { grp.Key.parent_label, volume = grp.Sum(n => n.volume) }; }).ToArray();
					// Split rows are summed per parent; for example, rows of 1.2 and 0.8 from one
					// parent give one entry with delta 2.0 and volume equal to the parent's latest
					// volume minus 2.0.
					foreach (var child in childs)
					{
						wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(child.parent_label);
						var lrc = lr.labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
						bool use_sort = false;
						try
						{
							// Any failure reading the production leaves use_sort false, so the
							// entry gets sort -1.
							use_sort = lrc.production.use_sort && lrc.production.type == wfTypeProduction.Stack;
						}
						catch { }
						wfSqlManager.DataStore.Insert(new wfLabelRegistryChild
						{
							parent_id = lr.id,
							reg_datetime = docdate,
							breed_id = lrc.breed_id,
							production_id = lrc.production_id,
							sort_id = use_sort ? lrc.sort_id : -1,
							diameter_group_id = -1,
							height_class_id = -1,
							diameter = 0,
							width = lrc.width,
							koef = lrc.koef,
							delta_volume = child.volume,
							volume = lrc.volume - child.volume,
							status = wfProductionStatus.Standart,
							docnum = docnum,
							doctype = "wfMoveOut"

						}.RecalculateThis());
						wfExchange.Register(lr);
					}

					// The posting user and that user's person are stamped on the document.
					user_id = wfSystem.myUser.id;
					person_id = wfSystem.myUser.person_id;

					// The waybill is closed and posted inside the same transaction as the
					// document.
					ttn.closed = true;
					ttn.Save(true);

					closed = true;
					base.Save();
					wfExchange.Register(this);
					wfSqlManager.DataStore.Commit();
				}
				catch (Exception ex)
				{
					// Undoes all rows written above and reopens both in-memory objects, so a later
					// attempt starts from an open state.
					wfSqlManager.DataStore.Rollback();
					closed = false;
					ttn.closed = false;
					throw ex;
				}
			}
		}
				
		public override byte[] GetBarcodeData()
		{
			// Rows are packed first; parent-label entries are appended below.
			List<wfDataObject> objs = GetBarcodeData(nomenclature, destination_class == "wfStore" ? destination_id : -1);

			// Each parent label is visited once; only its child entry whose reg_datetime equals
			// docdate, the one written at posting, is sent, and labels lacking either record are
			// skipped.
			long[] labels = (from n in nomenclature where n.parent_label > 0 select n.parent_label).Distinct().ToArray();
			foreach (long l in labels)
			{
				wfLabelRegistry lr = wfSqlManager.DataStore.Select<wfLabelRegistry>(l, false);
				wfLabelRegistryChild reg = wfSqlManager.DataStore.Select<wfLabelRegistryChild>(new FilterCondition[]{
					new FilterCondition("parent_id", l),
					new FilterCondition("reg_datetime", docdate)
				}).FirstOrDefault();
				if (lr != null && reg != null)
				{
					lr.labels = new wfLabelRegistryChild[] { reg };
					objs.Add(lr);
				}
			}

			byte[] data = wfExchange.CompressData(objs.ToArray());
			return data;
		}

		public override void Print()
		{
			// Prints the document together with its waybill.
			wfPrinterManager.TTNPrint.Print(this, ttn);
		}
		#endregion
		
		/// <summary>
		/// Добавляет новую строку по бирке лесоматериалов, если ее еще нет
		/// </summary>
		public override wfNomenclature AddNewRow(wfLabelRegistryChild lrc)
		{
			// Rows are keyed by label number (lrc.parent_id), so scanning the same label twice
			// returns the existing row.
			wfMoveOutNomenclature r = nomenclature.FirstOrDefault(n => n.number == lrc.parent_id);
			if (r == null)
			{
				List<wfMoveOutNomenclature> ln = nomenclature.ToList();
				int line_no = (ln.Count > 0 ? ln.Max(n => n.line_no) : 0) + 1;
				r = new wfMoveOutNomenclature(id, line_no, lrc);
				// The row is saved immediately, before the cached array is replaced.
				r.Save();
				ln.Add(r);
				nomenclature = ln.ToArray();
			}
			return r;
		}

		public override bool CheckLabel(wfLabelRegistry label, out string err_msg)
		{
			// Rejects a label whose latest history entry comes from a document type starting with
			// "wfMove", unless the source store is of type Trill; the label id is shown with nine
			// digits.
			wfLabelHistory h = label.history.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
			if (store.type != wfTypeStore.Trill && h != null && h.doctype.StartsWith("wfMove"))
			{
				err_msg = string.Format("Бирка за № {0} вже вивезена. Док. № {1}", label.id.ToString("D9"), h.docnum);
				return false;
			}
			else return base.CheckLabel(label, out err_msg);
		}
	}
	#endregion
}
