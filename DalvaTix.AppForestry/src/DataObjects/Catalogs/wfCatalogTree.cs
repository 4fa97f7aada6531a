/*
 * Base for ordered catalogs arranged as a tree, where each entry stores its parent's id. The
 * parent and the child list are not cached; every property read queries the data store, using the
 * entry's concrete type as the table.
 */
using System;
using System.Xml.Serialization;

using OpenNETCF.ORM;

using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Класс для деревовидных каталогов
    /// </summary>
    public abstract class wfCatalogTree : wfOrderedCatalog
	{
        #region Attribute
        /// <summary>
        /// Идентификатор родителя
        /// </summary>
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public int parent_id { get; set; }

        /// <summary>
        /// Родитель
        /// </summary>
        [XmlIgnoreAttribute]
        public wfCatalogTree parent
        {
            get
            {
                // Finds rows of the same concrete type whose id equals parent_id. When no row
                // matches, for example at a root entry, the result is null.
                object[] _list = wfSqlManager.DataStore.Select(GetType(), "id", parent_id, -1, -1, true);
                if (_list.Length > 0)
                {
                    // A row of another type is treated as no parent.
                    if (_list[0] is wfCatalogTree) return (wfCatalogTree)_list[0];
                }
                return null;
            }
            set { parent_id = value.id; }
        }

        /// <summary>
        /// Список дочерних элементов
        /// </summary>
        [XmlIgnoreAttribute]
        public wfCatalogTree[] children
        {
            get
            {
                // Children are rows of the same type whose parent_id equals this entry's id. A
                // leaf returns an empty array, not null.
                object[] _list = wfSqlManager.DataStore.Select(this.GetType(), "parent_id", id, -1, -1, true);
                wfCatalogTree[] _return = new wfCatalogTree[_list.Length];
                for (int i = 0; i < _list.Length; i++)
                    _return[i] = (wfCatalogTree)_list[i];
                return _return;
            }
        }
        #endregion
    }
}
