// Stands in for the missing wfDataObject: the persistence base of the entities over wfSqlManager.DataStore.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Exchange;

namespace DalvaTix.AppForestry.DataObjects
{
    public abstract class wfDataObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected wfDataObject()
        {
        }

        /// <summary>
        /// Imports add catalogs and registers before the documents that point at them.
        /// </summary>
        [XmlIgnore]
        public virtual int LoadPriority
        {
            get { return this is Documents.wfDocument ? 1 : 0; }
        }

        /// <summary>
        /// Import: updates the stored row with this key, or inserts a new one with its children.
        /// </summary>
        public virtual void Add()
        {
            if (Exists()) Update();
            else Insert();
        }

        public virtual void Save()
        {
            if (Exists()) Update();
            else Insert();
        }

        /// <summary>
        /// Saves, and with register marks the object for the next exchange.
        /// </summary>
        public virtual void Save(bool register)
        {
            Save();
            if (register) wfExchange.Register(this);
        }

        /// <summary>
        /// Deletes the row by key together with its cascading children.
        /// </summary>
        public virtual void Delete()
        {
            wfSqlManager.DataStore.Delete(this);
        }

        protected virtual void Update()
        {
            wfSqlManager.DataStore.Update(this);
        }

        /// <summary>
        /// Inserts the row, then the rows of every reference array, tied to this object's key, with theirs.
        /// </summary>
        protected void Insert()
        {
            wfSqlManager.DataStore.Insert(this);
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                var reference = (ReferenceAttribute)property.GetCustomAttributes(typeof(ReferenceAttribute), true).FirstOrDefault();
                var children = property.GetValue(this, null) as Array;
                if (reference == null || children == null) continue;
                PropertyInfo key = reference.ReferencedField != null ? Column(GetType(), reference.ReferencedField) : PrimaryKey(GetType());
                object keyValue = key.GetValue(this, null);
                foreach (object child in children)
                {
                    Column(child.GetType(), reference.ParentKeyField).SetValue(child, keyValue, null);
                    if (child is wfDataObject) ((wfDataObject)child).Insert();
                    else wfSqlManager.DataStore.Insert(child);
                }
            }
        }

        private bool Exists()
        {
            PropertyInfo key = PrimaryKey(GetType());
            object keyValue = key == null ? null : key.GetValue(this, null);
            return keyValue != null && wfSqlManager.DataStore.Select(GetType(), null, keyValue, 1, 0, false).Length > 0;
        }

        private static PropertyInfo PrimaryKey(Type type)
        {
            return type.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(FieldAttribute), true).Cast<FieldAttribute>().Any(f => f.IsPrimaryKey));
        }

        private static PropertyInfo Column(Type type, string column)
        {
            return type.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(FieldAttribute), true).Cast<FieldAttribute>()
                .Any(f => string.Equals(f.FieldName ?? p.Name, column, StringComparison.OrdinalIgnoreCase)));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
