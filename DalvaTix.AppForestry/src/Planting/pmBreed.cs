/*
 * Maps a wfCatalog subclass to the pm_Breed store table through OpenNETCF.ORM attributes, adding
 * one persisted string field, lname.
 */
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.Planting
{
    [Entity(NameInStore = "pm_Breed"), Exchange(Import = true, Export = false)]
    public class pmBreed : wfCatalog
    {
        #region Public Properties
        #region public string lname
        private string lnameValue;
        [Field]
        public string lname
        {
            get { return this.lnameValue; }
            // Stores the value as given, without checks, so null or empty strings are kept.
            set
            {
                this.lnameValue = value;
            }
        }
        #endregion
        #endregion
    }
}
