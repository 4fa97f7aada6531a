using System;
using System.Xml.Serialization;

using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Класс дочерних таблиц
    /// </summary>
    public abstract class wfCatalogChild : wfDataObject
	{
        #region Attribute
        /// <summary>
        /// Идентификатор справочника родителя таблицы
        /// </summary>
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        [XmlIgnoreAttribute]
        public int parent_id { get; set; }
        #endregion
    }
}
