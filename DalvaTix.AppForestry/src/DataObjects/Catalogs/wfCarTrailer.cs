/*
 * Maps a trailer catalog row to the wf_CarTrailer table, which is exported and imported, with no
 * entity cache. Brand and model are kept only as Guid ids, and no property here loads them.
 */
using System;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Trailers met on waybills, with their dimensions, brand, model and type.
    /// </summary>
    [Entity(NameInStore = "wf_CarTrailer", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfCarTrailer : wfGuidCatalog
    {
        [Field(Length = 30, SearchOrder = FieldSearchOrder.Ascending)]
        public string trailer_number { get; set; }

        [Field]
        public Guid trailerBrandID { get; set; }

        [Field]
        public Guid trailerModelID { get; set; }

        /// <summary>
        /// Each of the four dimensions keeps two decimals, as in 3.75.
        /// </summary>
        [Field(Precision = 10, Scale = 2)]
        public decimal trailer_height { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal trailer_width { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal trailer_length { get; set; }

        [Field(Precision = 10, Scale = 2)]
        public decimal trailer_weight { get; set; }

        /// <summary>
        /// The store column defaults to -1 rather than zero.
        /// </summary>
        [Field(DefaultValue = -1)]
        public int trailer_type { get; set; }
    }
}
