using OpenNETCF.ORM;

using System.Xml.Serialization;

using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	[Entity(NameInStore = "wf_WorkContractField")]
	public class wfWorkContractField : wfDocumentTable
	{
		private int _subdivision_id;
		private string _wood_ticket_docnum;
		private int _field_id;

		#region Propeties

		/// <summary>
		/// id подразделения, которому отдается пиломатериал
		/// </summary>
		[Field]
		public int subdivision_id
		{
			get { return _subdivision_id; }
			set { _subdivision_id = value; }
		}

		/// <summary>
		/// подразделение, которому отдается пиломатериал
		/// </summary>
		[XmlIgnore]
		public wfSubDivision subdivision
		{
			get { return wfSqlManager.DataStore.Select<wfSubDivision>(subdivision_id); }
			set { subdivision_id = value.id; }
		}

		/// <summary>
		/// документ ч/б, на основании которого производится операция перемещения
		/// </summary>
		[Field(Length = 15)]
		public string wood_ticket_docnum
		{
			get { return _wood_ticket_docnum; }
			set { _wood_ticket_docnum = value; }
		}

		/// <summary>
		/// документ ч/б, на основании которого производится операция перемещения
		/// </summary>
		[XmlIgnore]
		public wfWoodTicket wood_ticket
		{
			// Looks the ticket up by document number, not by id, so it depends on docnum matching
			// a stored wfWoodTicket.
			get { return (wfWoodTicket)wfDocument.GetDoc("wfWoodTicket", wood_ticket_docnum, true); }
			// The setter dereferences value, so null throws instead of clearing the link.
			set { wood_ticket_docnum = value.docnum; }
		}

		/// <summary>
		/// внутренний идентификатор контракт. дела
		/// </summary>
		[Field]
		public int field_id
		{
			get { return _field_id; }
			set { _field_id = value; }
		}

		/// <summary>
		/// внутренний идентификатор контракт. дела
		/// </summary>
		[XmlIgnore]
		public wfField field
		{
			// Unlike subdivision, this lookup passes false as its second argument.
			get { return wfSqlManager.DataStore.Select<wfField>(field_id, false); }
			set { field_id = value.id; }
		}


		#endregion Propeties
	}
}
