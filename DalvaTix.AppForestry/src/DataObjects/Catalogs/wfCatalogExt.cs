/*
 * Base for catalog entries that belong to an owner record in another catalog. The owner's id is
 * stored as a searchable field, and the owner object is loaded from the data store on each read.
 */
using System;
using System.Xml.Serialization;
using System.Linq;

using OpenNETCF.ORM;

using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Класс расширенных справочников
    /// </summary>
    public abstract class wfCatalogExt : wfCatalog
    {
        #region Attribute
        /// <summary>
        /// Идентификатор владельца справочника
        /// </summary>
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public int owner_id { get; set; }

        /// <summary>
        /// Владелец справочника
        /// </summary>
        [XmlIgnoreAttribute]
        public wfCatalog owner
        {
            get
            {
                // The owner's entity type comes from the Owner of the EntityAttribute on the
                // concrete class. The first row selected by owner_id, or null if none, is
                // returned.
                return (wfCatalog)((object[])wfSqlManager.DataStore.Select(
                    ((EntityAttribute)GetType().GetCustomAttributes(typeof(EntityAttribute), true).FirstOrDefault()).Owner,
                    null, owner_id, -1, 0, true
                )).FirstOrDefault();
            }
            // Only the id is copied; the owner object itself is not kept.
            set { owner_id = value.id; }
        }
        #endregion
    }
}
