/*
 * Usage row under a wfDiameterGroup, tied to it through parent_id, that pairs one breed id with
 * one production id for matching in selectGroup.
 */
using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Class for catalog wf_DiameterGroupTable.<br />
	/// </summary>
	[Entity(NameInStore = "wf_DiameterGroupTable")]
	public class wfDiameterGroupTable : wfCatalogChild
	{
		//Fields
		private int breedId;
		private int productionId;

		//attributes
		[Field(SearchOrder = FieldSearchOrder.Ascending)]
		public int breed_id
		{
			get { return this.breedId; }
			set { this.breedId = value; }
		}

		[XmlIgnore]
		public wfBreed breed
		{
			get
			{
				// Each read runs a fresh store lookup by breed_id; no wfBreed object is kept on
				// this row.
				return ((DataStore<SqlEntityInfo>)wfSqlManager.DataStore).Select<wfBreed>(breed_id);
			}
			// Only the id is copied, so a later read returns the stored record rather than the
			// object that was assigned.
			set { this.breed_id = value.id; }
		}

		[Field(SearchOrder = FieldSearchOrder.Ascending)]
		public int production_id
		{
			get { return this.productionId; }
			set { this.productionId = value; }
		}

		[XmlIgnore]
		public wfProduction production
		{
			get
			{
				return ((DataStore<SqlEntityInfo>)wfSqlManager.DataStore).Select<wfProduction>(production_id);
			}
			// Like breed, assignment stores only production_id, and reads look the record up again
			// each time.
			set { production_id = value.id; }
		}

		//constructor
		public wfDiameterGroupTable()
		{
		}
	}
}
