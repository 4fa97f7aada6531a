using System;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// A car driven by the driver in parent_id.
    /// </summary>
    [Entity(NameInStore = "wf_DriverCar")]
    public class wfDriverCar : wfGuidCatalogChild
    {
        [Field]
        public Guid car_guid { get; set; }
    }
}
