using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Вид среза
    /// </summary>
    [Exchange(Import = true, Export = false)]
    [Entity(NameInStore = "wf_CutType", UseCache = true)]
    public class wfCutType : wfCatalog
    {
    }
}
