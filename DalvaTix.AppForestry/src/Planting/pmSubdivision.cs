/*
 * Declares a store entity mapped to pm_SubDivision, owned by wfDivision and marked for import but
 * not export.
 */
using OpenNETCF.ORM;

using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.Planting
{
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "pm_SubDivision", Owner = typeof(wfDivision))]
    public class pmSubdivision : wfCatalogExt
    {

    }
}
