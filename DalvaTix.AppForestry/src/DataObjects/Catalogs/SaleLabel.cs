/*
 * Records one sold label under a ContractProduction, which is found through ParentHashCode, with
 * the label's volume and flags. ContractProduction adds up these volumes, skipping Mismatch rows,
 * to get its available volume. Saving and deleting key on the pair of Label and ParentHashCode
 * instead of a row id.
 */
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Class for catalog wf_SaleLabel.<br />
	/// </summary>
	[Entity(NameInStore = "wf_SaleLabel")]
	public class SaleLabel : wfDataObject
	{
		//Fields
		private int parentHashCode;
		private decimal volume;
		private long label;
		private bool deleteAfterExchange;
		private bool mismatch;

		//attributes
		[Field]
		public int ParentHashCode
		{
			get { return this.parentHashCode; }
			set { this.parentHashCode = value; }
		}

		[Field(Precision = 10, Scale = 3)]
		public decimal Volume
		{
			get { return this.volume; }
			set { this.volume = value; }
		}

		[Field]
		public long Label
		{
			get { return this.label; }
			set { this.label = value; }
		}

		[Field]
		public bool DeleteAfterExchange
		{
			get { return this.deleteAfterExchange; }
			set { this.deleteAfterExchange = value; }
		}

		[Field]
		public bool Mismatch
		{
			get { return this.mismatch; }
			set { this.mismatch = value; }
		}

		public override void Save(bool deleteOld)
		{
			// When deleteOld is false the row is inserted without removing earlier rows with the
			// same key.
			if (deleteOld)
				Save();
			else
				Insert();
		}

		public override void Save()
		{
			// Deleting first makes Save replace any stored row with the same Label and
			// ParentHashCode instead of adding a second one.
			Delete();
			Insert();
		}

		public override void Delete()
		{
			// Removes every row matching both Label and ParentHashCode, not only the row this
			// object came from.
			wfSqlManager.DataStore.Delete<SaleLabel>(new FilterCondition[] { new FilterCondition("Label", this.Label), new FilterCondition("ParentHashCode", this.ParentHashCode) });
		}

		//constructor
		public SaleLabel()
		{
		}
	}
}
