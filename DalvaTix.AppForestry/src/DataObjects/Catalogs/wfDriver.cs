using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Drivers met on waybills, with their license and the cars they drove.
    /// </summary>
    [Entity(NameInStore = "wf_Driver", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfDriver : wfGuidCatalog
    {
        [Field(Length = 30)]
        public string driver_license { get; set; }

        [Reference(typeof(wfDriverCar), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfDriverCar[] cars { get; set; }
    }
}
