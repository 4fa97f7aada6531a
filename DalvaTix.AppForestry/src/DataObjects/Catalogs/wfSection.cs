/*
 * Section catalog owned by a quarter, imported only and ordered by numeric name.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	[Entity(NameInStore = "wf_Section", Owner = typeof(wfQuarter))]
	[Exchange(Import = true, Export = false)]
	public class wfSection : wfCatalogExt
	{
        public override int CompareTo(wfCatalog other)
        {
            // A nonzero result from CompareNumericNames decides the order, and a tie falls back to
            // base.CompareTo.
            int res = wfCatalog.CompareNumericNames(this.name, other.name);

            return res == 0 ? base.CompareTo(other) : res;
        }
	}
}
