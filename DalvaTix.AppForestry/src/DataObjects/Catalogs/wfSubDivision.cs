/*
 * Subdivision catalog owned by a division, with a full name and a subdivision type. Its quarters,
 * fields and master fields are each queried by owner_id on every property read, so repeated reads
 * go to the store again.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Entity(NameInStore = "wf_SubDivision", Owner = typeof(wfDivision))]
	[Exchange(Import = true, Export = false)]
	public class wfSubDivision : wfCatalogExt
	{
		[Field]
		public string full_name
		{
			get;
			set;
		}

		[Field]
		[XmlIgnore]
		public wfTypeSubdivision type
		{
			get;
			set;
		}

		/// <summary>
		/// Exposes the XmlIgnore'd type enum as an int for serialization; any integer is cast
		/// through unchecked.
		/// </summary>
		public int type_id
		{
			get { return (int) type; }
			set { type = (wfTypeSubdivision) value; }
		}

		[XmlIgnore]
		public wfQuarter[] quarters
		{
			get { return Systems.wfSqlManager.DataStore.Select<wfQuarter>(@"owner_id", this.id); }
		}

		[XmlIgnore]
		public wfField[] fields
		{
			get { return Systems.wfSqlManager.DataStore.Select<wfField>(@"owner_id", this.id); }
		}

		[XmlIgnore]
		public wfMasterField[] master_fields
		{
			get { return Systems.wfSqlManager.DataStore.Select<wfMasterField>(@"owner_id", this.id); }
		}
	}
}
