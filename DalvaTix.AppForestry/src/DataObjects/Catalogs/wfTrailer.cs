/*
 * Trailer entity in wf_Trailer, tied to its parent row through the inherited parent_id.
 */
using OpenNETCF.ORM;


namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_Trailer")]
    public class wfTrailer : wfGuidCatalogChild
    {
        private string m_number;
        [Field()]
        public string trailer_number
        {
            get => m_number;
            set => m_number = value;
        }

        /// <summary>
        /// Dropdowns show the trailer number, which is null until it is set.
        /// </summary>
        public override string display_name => trailer_number;
    }
}
