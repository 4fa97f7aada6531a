using System;
using System.Xml.Serialization;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Base for records owned by another catalog record through parent_id.
    /// </summary>
    public abstract class wfGuidCatalogChild
    {
        private Guid m_ParentId;

        /// <summary>
        /// Внешний ключ
        /// </summary>
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        [XmlIgnore()]
        public Guid parent_id
        {
            get => m_ParentId;
            set => m_ParentId = value;
        }

        /// <summary>
        /// Для использоания в выподающих списках GUI.
        /// </summary>
        [XmlIgnore()]
        public virtual string display_name => "";
    }
}
