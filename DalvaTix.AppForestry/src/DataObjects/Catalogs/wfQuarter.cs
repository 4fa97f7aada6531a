/*
 * Quarter catalog owned by a subdivision and cached by the entity layer; it lists its sections on
 * demand and sorts by numeric name.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Exchange(Import = true, Export = false)]
	[Entity(NameInStore = "wf_Quarter", Owner = typeof(wfSubDivision), UseCache = true)]
	public class wfQuarter : wfCatalogExt
	{
		[XmlIgnore]
		public wfSection[] sections
		{
            get { return Systems.wfSqlManager.DataStore.Select<wfSection>(@"owner_id", this.id); }
		}

        public override int CompareTo(wfCatalog other)
        {
            // Names are compared by CompareNumericNames first, and only a result of 0 defers to
            // the base comparison.
            int res = wfCatalog.CompareNumericNames(this.name, other.name);

            return res == 0 ? base.CompareTo(other) : res;
        }
	}
}
