/*
 * Maps a car catalog row to the wf_Car table, which is exported and imported, with no entity
 * cache. The carrier is stored as a Guid and resolved by a property that queries the data store on
 * every read. Trailers are filled from rows whose parent_id equals this car's id.
 */
using System;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Cars met on waybills, with their dimensions, carrier and trailers.
    /// </summary>
    [Entity(NameInStore = "wf_Car", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfCar : wfGuidCatalog
    {
        [Field(Length = 30, SearchOrder = FieldSearchOrder.Ascending)]
        public string car_number { get; set; }

        [Field]
        public Guid id_carmodelnew { get; set; }

        [Field]
        public Guid id_car_model_2 { get; set; }

        [Field]
        public Guid id_car_type_2 { get; set; }

        /// <summary>
        /// Precision 10 and scale 2 allow eight whole digits and two decimals, as in 12345678.99.
        /// The other three dimensions share this range.
        /// </summary>
        [Field(Precision = 10, Scale = 2)]
        public decimal car_height { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal car_length { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal car_weight { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal car_width { get; set; }

        [Field]
        public wfCarType type { get; set; }

        [Field]
        public Guid carrier_id { get; set; }

        /// <summary>
        /// An empty carrier_id means the car has no carrier.
        /// </summary>
        [XmlIgnore]
        public wfCarrier carrier
        {
            // Not cached: each read runs a new store query, and assigning null stores Guid.Empty.
            get { return carrier_id == Guid.Empty ? null : wfSqlManager.DataStore.Select<wfCarrier>(carrier_id); }
            set { carrier_id = value == null ? Guid.Empty : value.id; }
        }

        /// <summary>
        /// These rows are also removed when this car is deleted.
        /// </summary>
        [Reference(typeof(wfTrailer), "parent_id", Autofill = true, CascadeDelete = true, ReferencedField = "id")]
        public wfTrailer[] trailers { get; set; }
    }
}
