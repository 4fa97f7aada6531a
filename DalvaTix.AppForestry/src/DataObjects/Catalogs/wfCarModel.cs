/*
 * Car model catalog entity stored uncached in wf_CarModel, both exported and imported.
 */
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_CarModel", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfCarModel : wfGuidCatalog
    {
    }
}
