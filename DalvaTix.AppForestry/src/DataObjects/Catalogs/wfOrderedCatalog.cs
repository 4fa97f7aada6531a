/*
 * Adds a searchable pos field to catalogs, so sorting orders entries by pos first and falls back
 * to the base catalog comparison.
 */
using System;
using System.Xml.Serialization;

using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Класс для сортированных каталогов
    /// </summary>
    public abstract class wfOrderedCatalog : wfCatalog
    {
        #region Attribute
        /// <summary>
        /// Позиция при сорте
        /// </summary>
        [XmlIgnoreAttribute]
        [Field(SearchOrder = FieldSearchOrder.Ascending)]
        public int pos { get; set; }
        #endregion

        #region Method
        /// <summary>
        /// Переопределение компоратора
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override int CompareTo(wfCatalog other)
        {
            // Against a catalog without pos, the comparison ignores pos entirely.
            if (other is wfOrderedCatalog)
            {
                // For example, pos 2 against 5 gives a negative result, while 3 against 3 defers
                // to the base comparison.
                int _compare = pos.CompareTo(((wfOrderedCatalog)other).pos);
                return (_compare == 0 ? base.CompareTo(other) : _compare);
            }
            else
                return base.CompareTo(other);
        }
        #endregion
    }
}
