/*
 * Defines journal documents that group acceptance, move, sale and inventory documents, the row
 * type that links a journal to its member documents by docnum, and the two-way mapping between
 * document types and journal types. GetJournal finds an open cutting-area journal matching an
 * acceptance's date, subdivision, work contract, wood ticket and field, or else creates, saves and
 * registers a new one for exchange. Saving that journal rebuilds its rows from the acceptances
 * whose journal_num equals its docnum and then marks it closed. Rows are identified by parent_id
 * plus line_no, and a row's Save replaces its stored copy by deleting and then inserting.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using OpenNETCF.ORM;

using DalvaTix.AppForestry.Objects;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Printer;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	/// <summary>
	/// Common base of all journal kinds; content holds the journal's rows, each row pointing at one
	/// member document by docnum.
	/// </summary>
	public abstract class wfJournal : wfOperation
	{
		private wfJournalTable[] _content;
		/// <summary>
		/// Rows are filled from the row table where parent_id equals this journal's id, and are
		/// deleted along with the journal.
		/// </summary>
		[ReferenceAttribute(typeof(wfJournalTable), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
		public wfJournalTable[] content 
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		/// <summary>
		/// Matches on the runtime class name, so the three acceptance journals all give wfAccept
		/// and the three inventory journals all give wfInvent; any other class gives null.
		/// </summary>
		public System.Type GetDocType()
		{
			switch (this.GetType().Name)
			{
				case "wfJournal_Accept_CuttingArea":
				case "wfJournal_Accept_StockRoom":
				case "wfJournal_Accept_Saw":
					{
						return typeof(wfAccept);
					}
				case "wfJournal_Move":
					{
						return typeof(wfMove);
					}
				case "wfJournal_MoveOut":
					{
						return typeof(wfMoveOut);
					}
				case "wfJournal_Sale":
					{
						return typeof(wfSale);
					}
				case "wfJournal_Balance_Invent":
				case "wfJournal_Label_Exchange":
				case "wfJournal_Quality_Change":
					{
						return typeof(wfInvent);
					}
				default:
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Inverse of GetDocType: type_id picks the sub-kind, read as wfTypeAccept for wfAccept and
		/// as wfTypeInvent for wfInvent. For example, wfInvent with LabelExchange gives
		/// wfJournal_Label_Exchange; an unknown type or sub-kind gives null.
		/// </summary>
		public static System.Type DocType_to_JournalType(System.Type doc_type, int type_id)
		{
			string typeName = doc_type.Name;
			if (typeName != null)
			{
				if (!(typeName == "wfAccept"))
				{
					switch (typeName)
					{
						case "wfMove":
							{
								return typeof(wfJournal_Move);
							}
						case "wfMoveOut":
							{
								return typeof(wfJournal_MoveOut);
							}
						case "wfSale":
							{
								return typeof(wfJournal_Sale);
							}
						case "wfInvent":
							{
								switch ((wfTypeInvent)type_id)
								{
									case wfTypeInvent.BalanceInvent:
										{
											return typeof(wfJournal_Balance_Invent);
										}
									case wfTypeInvent.LabelExchange:
										{
											return typeof(wfJournal_Label_Exchange);
										}
									case wfTypeInvent.QualityChange:
										{
											return typeof(wfJournal_Quality_Change);
										}
									default:
									{
										return null;
									}
								}
							}
						default:
						{
							return null;
						}
					}
				}
				else
				{
					switch ((wfTypeAccept)type_id)
					{
						case wfTypeAccept.CuttingArea:
							{
								return typeof(wfJournal_Accept_CuttingArea);
							}
						case wfTypeAccept.StockRoom:
							{
								return typeof(wfJournal_Accept_StockRoom);
							}
						case wfTypeAccept.Saw:
							{
								return typeof(wfJournal_Accept_Saw);
							}
						default:
						{
							return null;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Next journal id is one more than the larger of the highest id in the cutting-area
		/// journal table and the highest doc_num this device has recorded under the class name
		/// wfJournal. For example, a table maximum of 12 and a device maximum of 15 give 16.
		/// </summary>
		protected static int getNextDocNum()
		{
			object o = wfSqlManager.DataStore.ExecuteScalar("select max(id) from wf_Journal_Accept_CuttingArea");
			// Any result that is not an int, such as the NULL that max returns for an empty table,
			// counts as 0.
			int maxId = ((o is int) ? ((int)o) : 0);
			wfPDADocNum[] pdaDocNums = (from j in wfSystem.myPDA.docnums
						where j.doc_class == typeof(wfJournal).Name
						select j).ToArray<wfPDADocNum>();
			// With no matching device entries the device maximum is 0, so an empty table and no
			// entries give 1.
			int maxPdaNum = ((pdaDocNums == null || pdaDocNums.Length <= 0) ? 0 : pdaDocNums.Max((wfPDADocNum k) => k.doc_num));
			int lastNum = ((maxPdaNum > maxId) ? maxPdaNum : maxId);
			return lastNum + 1;
		}
	}
	/// <summary>
	/// Base of document rows; a row is identified by its parent document's id together with its
	/// line number, not by its own id.
	/// </summary>
	public abstract class wfDocumentTable : wfDataObject
	{
		private int _parent_id;
		private int _line_no;
		private bool _marked;
		[XmlIgnore]
		[FieldAttribute(SearchOrder = FieldSearchOrder.Ascending)]
		public int parent_id 
		{
			get
			{
				return this._parent_id;
			}
			set
			{
				this._parent_id = value;
			}
		}
		[OpenNETCF.ORM.FieldAttribute(SearchOrder = OpenNETCF.ORM.FieldSearchOrder.Ascending)]
		public int line_no 
		{
			get
			{
				return this._line_no;
			}
			set
			{
				this._line_no = value;
			}
		}
		/// <summary>
		/// Carries marked in XML as "1" or "0"; on read any other text, including null, sets marked
		/// to false.
		/// </summary>
		[XmlElement("marked")]
		public string xml_marked
		{
			get
			{
				return (this.marked ? "1" : "0");
			}
			set
			{
				this.marked = value == "1";
			}
		}
		[XmlIgnore]
		[FieldAttribute()]
		public bool marked 
		{
			get
			{
				return this._marked;
			}
			set
			{
				this._marked = value;
			}
		}
		/// <summary>
		/// Removes every stored row of the same runtime type that has this parent_id and line_no.
		/// </summary>
		public override void Delete()
		{
			wfSqlManager.DataStore.Delete(base.GetType(), new OpenNETCF.ORM.FilterCondition[] { new OpenNETCF.ORM.FilterCondition("parent_id", this.parent_id), new OpenNETCF.ORM.FilterCondition("line_no", this.line_no) });
		}
		/// <summary>
		/// Saving deletes any stored row with the same key before inserting, so repeated saves
		/// leave one row per key.
		/// </summary>
		public override void Save()
		{
			this.Delete();
			this.Insert();
		}
	}
	[EntityAttribute(NameInStore = "wf_JournalTable")]
	public class wfJournalTable : wfDocumentTable
	{
		string _docnum;
		[FieldAttribute(Length = 15)]
		public string docnum
		{
			get
			{
				return this._docnum;
			}
			set
			{
				this._docnum = value;
			}
		}
		/// <summary>
		/// Always resolves docnum as an acceptance, whatever kind of journal the row belongs to.
		/// </summary>
		[XmlIgnore]
		public wfAccept wood_acceptance_certificate { get { return (wfAccept)wfDocument.GetDoc("wfAccept", this.docnum, true); } }
	}

	/// <summary>Журнал приемки на верхнем складе</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Accept_CuttingArea")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Accept_CuttingArea : wfJournal
	{
		private string _work_contract_docnum;
		[FieldAttribute(Length = 15)]
		public string work_contract_docnum 
		{
			get
			{
				return this._work_contract_docnum;
			}
			set
			{
				this._work_contract_docnum = value;
			}
		}
		/// <summary>
		/// Only the docnum is stored; the getter looks the document up again on each read.
		/// </summary>
		[XmlIgnore]
		public wfWorkContract work_contract 
		{
			get
			{
				return (wfWorkContract)wfDocument.GetDoc("wfWorkContract", this.work_contract_docnum, true);
			}
			set
			{
				this.work_contract_docnum = value.docnum;
			}
		}
		private string _wood_ticket_docnum;
		[FieldAttribute(Length = 15)]
		public string wood_ticket_docnum 
		{
			get
			{
				return this._wood_ticket_docnum;
			}
			set
			{
				this._wood_ticket_docnum = value;
			}
		}
		[XmlIgnore]
		public wfWoodTicket wood_ticket
		{
			get
			{
				return (wfWoodTicket)wfDocument.GetDoc("wfWoodTicket", this.wood_ticket_docnum, true);
			}
			set
			{
				this.wood_ticket_docnum = value.docnum;
			}
		}
		private int _field_id;
		[FieldAttribute]
		public int field_id 
		{
			get 
			{
				return this._field_id;
			}
			set 
			{
				this._field_id = value;
			}
		}
		[XmlIgnore]
		public wfField field
		{
			get 
			{ 
				// Reloaded from the store by field_id on every read.
				return wfSqlManager.DataStore.Select<wfField>(this.field_id, false);
			}
			set 
			{
				this.field_id = value.id;
			}
		}
		/// <summary>
		/// Candidates are the journals whose docdate equals the acceptance's date with the time
		/// dropped; the first one that is not closed and matches subdivision, work contract, wood
		/// ticket and field is reused.
		/// </summary>
		public static wfJournal_Accept_CuttingArea GetJournal(wfAccept accept)
		{
			wfJournal_Accept_CuttingArea journal = wfSqlManager.DataStore.
				Select<wfJournal_Accept_CuttingArea>("docdate", accept.docdate.Date, false).
				FirstOrDefault(j => !j.closed && j.subdivision_id == accept.subdivision_id && j.work_contract_docnum == accept.work_contract_docnum && j.wood_ticket_docnum == accept.wood_ticket_docnum && j.field_id == accept.field_id);
			if (journal == null)
			{
				journal = new wfJournal_Accept_CuttingArea()
												{
													id = getNextDocNum(),
													closed = false,
													docdate = accept.docdate.Date,
													pda_id = accept.pda_id,
													subdivision_id = accept.subdivision_id,
													work_contract_docnum = accept.work_contract_docnum,
													wood_ticket_docnum = accept.wood_ticket_docnum,
													field_id = accept.field_id,
													content = new wfJournalTable[0]
												};
				// The docnum is generated before the first save so that the stored record and the
				// exchange registration carry it.
				journal.GenerateDocnum();
				journal.Save();
				wfExchange.Register(journal);
			}
			return journal;
		}
		public override void Save(bool register)
		{
			// A closed journal that already has rows is left as it is; a closed journal with no
			// rows is rebuilt again.
			if (this.closed && (this.content.Length > 0))
				return;
			// Rows are rebuilt from scratch from the acceptances that name this journal, numbered
			// from 1 in the order returned; three acceptances give line_no 1, 2 and 3.
			wfAccept[] arr_accepts = wfSqlManager.DataStore.Select<wfAccept>("journal_num", this.docnum, false);
			this.content = new wfJournalTable[arr_accepts.Length];
			for (int i = 0; i < arr_accepts.Length; i++)
				this.content[i] = new wfJournalTable() { parent_id = this.id, line_no = i + 1, docnum = arr_accepts[i].docnum };
			// The user and person are stamped only when someone is logged in; otherwise the
			// previous values are kept.
			if (wfSystem.myUser != null)
			{
				this.user_id = wfSystem.myUser.id;
				this.person_id = wfSystem.myUser.person_id;
			}
			// Closing comes before the base save, so any later save returns early once rows exist.
			this.closed = true;
			base.Save(register);
		}
		public override void Print()
		{
			wfPrinterManager.Print_Journal_Accept_CuttingArea(this);
		}
	}
	/// <summary>Журнал приемки на нижнем складе</summary>
	[Exchange(Import = true, Export = true) ]
	[EntityAttribute(NameInStore = "wf_Journal_Accept_StockRoom")]
	public class wfJournal_Accept_StockRoom : wfJournal
	{
	}

	/// <summary>Журнал приемки в пункте переработки</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Accept_Saw")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Accept_Saw : wfJournal
	{
	}

	/// <summary>Журнал перемещений Верхний склад</summary>
	[Exchange(Import = true, Export = true) ]
	[EntityAttribute(NameInStore = "wf_Journal_Move")]
	public class wfJournal_Move : wfJournal
	{
	}

	/// <summary>Журнал перемещений Нижний склад</summary>
	[EntityAttribute(NameInStore = "wf_Journal_MoveOut")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_MoveOut : wfJournal
	{
	}

	/// <summary>Журнал отгрузок</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Sale")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Sale : wfJournal
	{
	}

	/// <summary>Журнал инвентаризаций. Баланс. Уточнение</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Balance_Invent")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Balance_Invent : wfJournal
	{
	}

	/// <summary>Журнал инвентаризаций. Перемаркировка</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Label_Exchange")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Label_Exchange : wfJournal
	{
	}

	/// <summary>Журнал инвентаризаций. Изменение сорта</summary>
	[EntityAttribute(NameInStore = "wf_Journal_Quality_Change")]
	[Exchange(Import = true, Export = true) ]
	public class wfJournal_Quality_Change : wfJournal
	{
	}
}
