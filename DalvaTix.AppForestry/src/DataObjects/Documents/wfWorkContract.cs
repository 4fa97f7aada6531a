/*
 * A contract document that is only imported, never exported, and stored in wf_WorkContract. It
 * holds a number, a partner kept as partner_id, and child rows. The partner property queries the
 * data store on every get and is left out of XML, so only partner_id is serialized. The child rows
 * are linked through parent_id to this document's id; they are filled automatically on load and
 * deleted together with the contract.
 */
using OpenNETCF.ORM;
using System.Xml.Serialization;

using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	[Exchange(Import = true, Export = false)]
	[Entity(NameInStore = "wf_WorkContract")]
	public class wfWorkContract : wfDocument
	{
		private string _number;
		private int _partner_id;
		private wfWorkContractField[] _workcontract_fields;

		#region Properties

		/// <summary>
		/// Номер договора
		/// </summary>
		[Field]
		public string number 
		{ 
			get { return _number; } 
			set { _number = value; }
		}

		/// <summary>
		/// id контрагента
		/// </summary>
		[Field]
		public int partner_id 
		{ 
			get { return _partner_id; } 
			set { _partner_id = value; }
		}

		/// <summary>
		/// контрагент
		/// </summary>
		[XmlIgnore]
		public wfPartner partner 
		{
			get { return wfSqlManager.DataStore.Select<wfPartner>(partner_id); }
			// Only the id is kept, so a null value throws a NullReferenceException.
			set { partner_id = value.id; }
		}

		/// <summary>
		/// Строки договора
		/// </summary>
		[Reference(typeof(wfWorkContractField), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
		public wfWorkContractField[] workcontract_fields
		{
			get { return _workcontract_fields; }
			set { _workcontract_fields = value; }
		}

		#endregion Properties

		#region ToString

        public override string ToString()
        {
            // Renders "№ ", then number, then "вiд", then docdate as day.month.year with two-digit
            // day and month.
            return string.Format("№ {0} вiд {1:dd.MM.yyyy}", number, docdate);
        }

		#endregion ToString
	}
}
