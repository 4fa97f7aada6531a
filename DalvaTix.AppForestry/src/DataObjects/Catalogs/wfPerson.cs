using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// A physical person (commission member, master, chief); a user points at one through person_id.
    /// </summary>
    [Entity(NameInStore = "wf_Person", UseCache = true)]
    [Exchange(Import = true, Export = false)]
    public class wfPerson : wfCatalog
    {
        /// <summary>
        /// Job title, printed in commission lists.
        /// </summary>
        [Field]
        public string position { get; set; }
    }
}
