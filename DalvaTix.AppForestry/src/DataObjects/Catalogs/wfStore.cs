/*
 * Store catalog owned by a subdivision, with a store type and a linked field. It also has one
 * predefined service store and a helper that builds a display name from an id.
 */
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Objects.Enumerations;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Exchange(Import = true, Export = false)]
	[Entity(NameInStore = "wf_Store", Owner = typeof(wfSubDivision))]
	public class wfStore : wfCatalogExt
	{
		/// <summary>
		/// Built in code with a fixed id instead of being loaded, and returned by
		/// GetPredefinedValues.
		/// </summary>
		public static readonly wfStore ServiceStore = new wfStore { id = 3653, name = "Службовий склад", type = wfTypeStore.Factory };

		[Field(SearchOrder = FieldSearchOrder.Ascending)]
		[XmlIgnore]
		public wfTypeStore type
		{
			get;
			set;
		}

		public int type_id
		{
			get { return (int)type; }
			set { type = (wfTypeStore)value; }
		}

		[Field]
		public int field_id
		{
			get;
			set;
        }

		[XmlIgnore]
		public wfField field
        {
            get { return Systems.wfSqlManager.DataStore.Select<wfField>(this.field_id, false); }
            set { this.field_id = value.id; }
        }

		/// <summary>
		/// Returns the store name, then a comma and the owner's name when an owner exists. An id
		/// with no row comes back in parentheses, so 42 gives "(42)".
		/// </summary>
		public static string GetNameByID(int id)
		{
			wfStore store = Systems.wfSqlManager.DataStore.Select<wfStore>(id);
            if (store != null)
            {
				wfCatalog f = store.owner;
				return store.name + (f != null ? ", " + f.name : "");
			}
			else 
				return string.Format("({0})", id);
		}
        public static wfStore[] GetPredefinedValues()
        {
            return new wfStore[] { ServiceStore };
        }
	}


}
