/*
 * Height class catalog entity, imported only, adding no members of its own.
 */
using OpenNETCF.ORM;


namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_HeightClass")]
    [Exchange(Import = true, Export = false)]
    public class wfHeightClass : wfCatalog
    {

    }



}
