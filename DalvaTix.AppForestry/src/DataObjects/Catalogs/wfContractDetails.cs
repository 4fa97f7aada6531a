/*
 * Holds the data for one contract line: product, breed, sort, a length range, diameter group,
 * volumes, delivery terms, price and sublot number. It has no behaviour.
 */
namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public class wfContractDetails
    {
        public string Production { get; set; }
        public string Breed { get; set; }
        public string Sort { get; set; }
        public decimal LengthFrom { get; set; }
        public decimal LengthTo { get; set; }
        public string DiameterGroup { get; set; }
        public decimal Volume { get; set; }
        /// <summary>
        /// Stored apart from Volume, and nothing here keeps the two consistent.
        /// </summary>
        public decimal VolumeAvailable { get; set; }
        public string DeliveryTerms { get; set; }
        public decimal Price { get; set; }
        public string SublotNumber { get; set; }
    }
}
