/*
 * Carrier catalog entity stored uncached in wf_Carrier, both exported and imported, adding an okpo
 * code.
 */
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    [Entity(NameInStore = "wf_Carrier", UseCache = false)]
    [Exchange(Export = true, Import = true)]
    public class wfCarrier : wfGuidCatalog
    {
        private string m_okpo;
        /// <summary>
        /// The store column holds at most 30 characters.
        /// </summary>
        [Field(Length = 30)]
        public string okpo
        {
            get => m_okpo;
            set => m_okpo = value;
        }
    }
}
