// Stands in for the OpenNETCF.ORM DataStore: entity metadata from the attributes, the Select/Insert/Update/Delete/Count
// overloads the app calls, reference filling and cascade delete. The storage primitives come from SQLStoreBase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OpenNETCF.ORM
{
    public class EntityInfo
    {
        public string EntityName { get; set; }
        internal Type EntityType;
        internal EntityAttribute Attribute;
        internal List<FieldMap> Fields = new List<FieldMap>();
        internal FieldMap PrimaryKey;
        internal List<ReferenceMap> References = new List<ReferenceMap>();

        internal void Init(Type type, EntityAttribute attribute)
        {
            EntityType = type;
            Attribute = attribute;
            EntityName = attribute.NameInStore ?? type.Name;
            var seen = new HashSet<string>();
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // a property hidden with 'new' appears once, the most derived one first
                if (!seen.Add(p.Name)) continue;
                var f = (FieldAttribute)p.GetCustomAttributes(typeof(FieldAttribute), true).FirstOrDefault();
                if (f != null)
                {
                    var map = new FieldMap { Property = p, Attribute = f, Column = f.FieldName ?? p.Name };
                    Fields.Add(map);
                    if (f.IsPrimaryKey) PrimaryKey = map;
                }
                var r = (ReferenceAttribute)p.GetCustomAttributes(typeof(ReferenceAttribute), true).FirstOrDefault();
                if (r != null && p.PropertyType.IsArray)
                    References.Add(new ReferenceMap { Property = p, Attribute = r, ChildType = r.ReferenceEntityType ?? p.PropertyType.GetElementType() });
            }
        }

        internal bool IsIdentity { get { return PrimaryKey != null && Attribute.KeyScheme == KeyScheme.Identity; } }

        internal FieldMap Field(string column)
        {
            return Fields.FirstOrDefault(f => string.Equals(f.Column, column, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class SqlEntityInfo : EntityInfo { }

    public class EntityInfoCollection<TEntityInfo> : List<TEntityInfo> where TEntityInfo : EntityInfo { }

    internal class FieldMap
    {
        public PropertyInfo Property;
        public FieldAttribute Attribute;
        public string Column;
        public Type Type { get { return Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType; } }
    }

    internal class ReferenceMap
    {
        public PropertyInfo Property;
        public ReferenceAttribute Attribute;
        public Type ChildType;
    }

    public abstract class DataStore<TEntityInfo> : IDisposable where TEntityInfo : EntityInfo, new()
    {
        protected readonly object sync = new object();
        private readonly Dictionary<Type, TEntityInfo> map = new Dictionary<Type, TEntityInfo>();
        private readonly EntityInfoCollection<TEntityInfo> entities = new EntityInfoCollection<TEntityInfo>();

        public EntityInfoCollection<TEntityInfo> Entities { get { return entities; } }

        public bool debugMode { get; set; }

        public abstract void Dispose();

        public abstract void DeleteStore();

        // no row cache is kept, so there is nothing to drop
        public void ClearDataCache() { }

        // Registers an [Entity] class and creates its table when missing.
        public void AddType(Type entityType)
        {
            GetInfo(entityType);
        }

        protected abstract void OnTypeAdded(TEntityInfo entity);
        protected abstract object[] Query(TEntityInfo entity, IEnumerable<FilterCondition> filters, int fetchCount, int firstRowOffset);
        protected abstract int CountRows(TEntityInfo entity, IEnumerable<FilterCondition> filters);
        protected abstract void DeleteRows(TEntityInfo entity, IEnumerable<FilterCondition> filters);
        protected abstract void InsertRow(TEntityInfo entity, object item);
        protected abstract void UpdateRow(TEntityInfo entity, object item, string fieldName);

        internal TEntityInfo GetInfo(Type type)
        {
            lock (sync)
            {
                TEntityInfo info;
                if (map.TryGetValue(type, out info)) return info;
                var attr = (EntityAttribute)type.GetCustomAttributes(typeof(EntityAttribute), false).FirstOrDefault();
                if (attr == null) throw new ArgumentException("Type " + type.FullName + " is not an entity");
                info = new TEntityInfo();
                info.Init(type, attr);
                map[type] = info;
                entities.Add(info);
                OnTypeAdded(info);
                return info;
            }
        }

        public T[] Select<T>() where T : new()
        {
            return Cast<T>(Select(typeof(T), null, null, -1, -1, true));
        }

        public T[] Select<T>(Func<T, bool> selector) where T : new()
        {
            return Select<T>().Where(selector).ToArray();
        }

        public T Select<T>(object primaryKey) where T : new()
        {
            return Select<T>(primaryKey, true);
        }

        public T Select<T>(object primaryKey, bool fillReferences) where T : new()
        {
            var found = Select(typeof(T), null, primaryKey, 1, 0, fillReferences);
            return found.Length > 0 ? (T)found[0] : default(T);
        }

        public T[] Select<T>(string searchFieldName, object matchValue) where T : new()
        {
            return Select<T>(searchFieldName, matchValue, true);
        }

        public T[] Select<T>(string searchFieldName, bool matchValue) where T : new()
        {
            return Select<T>(searchFieldName, (object)matchValue, true);
        }

        public T[] Select<T>(string searchFieldName, object matchValue, bool fillReferences) where T : new()
        {
            return Select<T>(new[] { new FilterCondition(searchFieldName, matchValue) }, fillReferences);
        }

        public T[] Select<T>(params FilterCondition[] filters) where T : new()
        {
            return Select<T>(filters, true);
        }

        public T[] Select<T>(IEnumerable<FilterCondition> filters, bool fillReferences) where T : new()
        {
            return Cast<T>(Select(GetInfo(typeof(T)), filters, -1, -1, fillReferences));
        }

        public object[] Select(Type entityType)
        {
            return Select(entityType, null, null, -1, -1, true);
        }

        public object[] Select(Type entityType, string searchFieldName, object matchValue)
        {
            return Select(entityType, searchFieldName, matchValue, -1, -1, true);
        }

        public object[] Select(Type entityType, string searchFieldName, object matchValue, int fetchCount, int firstRowOffset)
        {
            return Select(entityType, searchFieldName, matchValue, fetchCount, firstRowOffset, true);
        }

        // searchFieldName null: a primary-key search for a value, all rows without one
        public object[] Select(Type entityType, string searchFieldName, object matchValue, int fetchCount, int firstRowOffset, bool fillReferences)
        {
            if (entityType == null) return new object[0];
            var info = GetInfo(entityType);
            var filters = new List<FilterCondition>();
            if (searchFieldName != null)
                filters.Add(new FilterCondition(searchFieldName, matchValue));
            else if (matchValue != null)
            {
                if (info.PrimaryKey == null) return new object[0];
                filters.Add(new FilterCondition(info.PrimaryKey.Column, matchValue));
            }
            return Select(info, filters, fetchCount, firstRowOffset, fillReferences);
        }

        private object[] Select(TEntityInfo info, IEnumerable<FilterCondition> filters, int fetchCount, int firstRowOffset, bool fillReferences)
        {
            lock (sync)
            {
                var rows = Query(info, filters, fetchCount, firstRowOffset);
                if (fillReferences)
                    foreach (var row in rows) FillReferences(info, row);
                return rows;
            }
        }

        private void FillReferences(TEntityInfo info, object item)
        {
            foreach (var r in info.References)
            {
                if (!r.Attribute.Autofill) continue;
                var child = GetInfo(r.ChildType);
                var rows = Query(child, ChildFilter(info, r, item), -1, -1);
                foreach (var row in rows) FillReferences(child, row);
                var array = Array.CreateInstance(r.Property.PropertyType.GetElementType(), rows.Length);
                Array.Copy(rows, array, rows.Length);
                r.Property.SetValue(item, array, null);
            }
        }

        private FilterCondition[] ChildFilter(TEntityInfo info, ReferenceMap r, object owner)
        {
            var key = r.Attribute.ReferencedField != null ? info.Field(r.Attribute.ReferencedField) : info.PrimaryKey;
            return new[] { new FilterCondition(r.Attribute.ParentKeyField, key.Property.GetValue(owner, null)) };
        }

        // the primary key, or every column for an entity without one
        private static FilterCondition[] KeyFilter(TEntityInfo info, object item)
        {
            var keys = info.PrimaryKey != null ? new List<FieldMap> { info.PrimaryKey } : info.Fields;
            return keys.Select(f => new FilterCondition(f.Column, f.Property.GetValue(item, null))).ToArray();
        }

        private static T[] Cast<T>(object[] rows)
        {
            var result = new T[rows.Length];
            Array.Copy(rows, result, rows.Length);
            return result;
        }

        public int Count(Type entityType)
        {
            lock (sync) return CountRows(GetInfo(entityType), null);
        }

        public int Count<T>(IEnumerable<FilterCondition> filters) where T : new()
        {
            lock (sync) return CountRows(GetInfo(typeof(T)), filters);
        }

        // Inserts the item's own row only; an identity key is written back into the item.
        public void Insert(object item)
        {
            lock (sync) InsertRow(GetInfo(item.GetType()), item);
        }

        public void Update(object item)
        {
            Update(item, null);
        }

        /// <summary>
        /// Here cascadeUpdates is ignored, so only the item's own row is written, or just the named
        /// column when fieldName is given. OpenNETCF.ORM, given true, also updates the rows held in
        /// the item's reference arrays.
        /// </summary>
        public void Update(object item, bool cascadeUpdates, string fieldName)
        {
            Update(item, fieldName);
        }

        public void Update(object item, string fieldName)
        {
            lock (sync) UpdateRow(GetInfo(item.GetType()), item, fieldName);
        }

        public void Delete(object item)
        {
            lock (sync) DeleteCascade(GetInfo(item.GetType()), item);
        }

        private void DeleteCascade(TEntityInfo info, object item)
        {
            foreach (var r in info.References)
            {
                if (!r.Attribute.CascadeDelete) continue;
                var child = GetInfo(r.ChildType);
                var filter = ChildFilter(info, r, item);
                if (child.References.Any(c => c.Attribute.CascadeDelete))
                    foreach (var row in Query(child, filter, -1, -1)) DeleteCascade(child, row);
                DeleteRows(child, filter);
            }
            DeleteRows(info, KeyFilter(info, item));
        }

        public void Delete(Type entityType, string fieldName, object matchValue)
        {
            Delete(entityType, new FilterCondition(fieldName, matchValue));
        }

        public void Delete(Type entityType, params FilterCondition[] filters)
        {
            lock (sync) DeleteRows(GetInfo(entityType), filters);
        }

        public void Delete<T>() where T : new()
        {
            Delete(typeof(T), new FilterCondition[0]);
        }

        public void Delete<T>(string fieldName, object matchValue) where T : new()
        {
            Delete(typeof(T), fieldName, matchValue);
        }

        public void Delete<T>(params FilterCondition[] filters) where T : new()
        {
            Delete(typeof(T), filters);
        }
    }
}
