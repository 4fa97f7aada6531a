using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Марка автомобіля або причепа (c_type "2" - причіп)
    /// </summary>
    [Entity(NameInStore = "wf_CarBrand", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfCarBrand : wfGuidCatalog
    {
        [Field(Length = 2)]
        public string c_type { get; set; }
    }
}
