/*
 * Diameter-range catalog tree, imported but never exported, in which each group carries usage rows
 * naming the breed and production it applies to. selectGroup converts a measured diameter through
 * wfCubature, loads every group whose range contains the result and picks the group whose usage
 * best fits the breed and production. When no exact fit exists, it falls back to the parent breed,
 * the parent production, or both.
 */
using OpenNETCF.ORM;
using System.Linq;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Class for catalog wf_DiameterGroup.<br />
	/// </summary>
	[Entity(NameInStore = "wf_DiameterGroup", UseCache = true)]
	[Exchange(Import = true, Export = false)]
	public class wfDiameterGroup : wfCatalogTree
	{
		//Fields
		private decimal dMin;
		private decimal dMax;
		private wfDiameterGroupTable[] usageRows;

		//attributes
		[Field(Precision = 4, SearchOrder = FieldSearchOrder.Ascending, Scale = 1)]
		public decimal d_min
		{
			get { return this.dMin; }
			set { this.dMin = value; }
		}

		[Field(Precision = 4, SearchOrder = FieldSearchOrder.Ascending, Scale = 1)]
		public decimal d_max
		{
			get { return this.dMax; }
			set { this.dMax = value; }
		}

		[Reference(typeof(wfDiameterGroupTable), "parent_id", ReferencedField = "id", Autofill = true, CascadeDelete = true)]
		public wfDiameterGroupTable[] usage
		{
			get { return this.usageRows; }
			set { this.usageRows = value; }
		}

		public static wfDiameterGroup selectGroup(decimal diameter, wfBreed breed, wfProduction production, decimal length)
		{
			// Groups are searched by this converted value, not by the raw diameter passed in.
			decimal d = wfCubature.GetDiameterEN(production, breed, diameter, length);

			wfDiameterGroup group_id1 = null;
			wfDiameterGroup group_id2 = null;
			wfDiameterGroup group_id3 = null;

			// Both bounds are inclusive, so a value that equals one group's d_max and another's
			// d_min matches both groups; the loop then walks them in ascending d_min order.
			wfDiameterGroup[] groups = ((DataStore<SqlEntityInfo>)wfSqlManager.DataStore).Select<wfDiameterGroup>(new FilterCondition[]
				{
					new FilterCondition("d_min", d, FilterCondition.FilterOperator.LessThanOrEqual),
					new FilterCondition("d_max", d, FilterCondition.FilterOperator.GreaterThanOrEqual)
				}).OrderBy(g => g.d_min).ToArray();

			foreach (wfDiameterGroup group in groups)
			{
				// An exact breed and production match returns at once, so the first such group by
				// d_min wins. The fallback slots below are overwritten on each hit and keep the
				// last match. Their priority is production with parent breed, then breed with
				// parent production, then both parents. For example, if group A fits only both
				// parents and group B fits production with parent breed, B is returned.
				if (group.usage.FirstOrDefault(u => u.breed_id == breed.id && u.production_id == production.id) != null)
					return group;
				if (group.usage.FirstOrDefault(u => u.production_id == production.id && u.breed_id == breed.parent_id) != null)
					group_id1 = group;
				if (group_id1 == null && group.usage.FirstOrDefault(u => u.breed_id == breed.id && u.production_id == production.parent_id) != null)
					group_id2 = group;
				if (group_id1 == null && group_id2 == null)
				{
					if (group.usage.FirstOrDefault(u => u.breed_id == breed.parent_id && u.production_id == production.parent_id) != null)
						group_id3 = group;
				}
			}
			// Returns null when no group's range contains d or no usage row fits at any level.
			return group_id1 ?? group_id2 ?? group_id3;
		}

		//constructor
		public wfDiameterGroup()
		{
		}
	}
}
