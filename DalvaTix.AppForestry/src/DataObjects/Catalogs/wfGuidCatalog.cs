/*
 * Defines the shared base for catalog records keyed by a Guid, with a name, a marked flag and a
 * sort position, mapped both to ORM fields and to XML. Equality and hashing rest on the id plus
 * the exact runtime type. Saving writes the record first. Then, for every array property whose
 * elements derive from wfGuidCatalogChild, it deletes the stored child rows that point at this id
 * and inserts the array's current items with parent_id set to this id.
 */
using System;
using System.Linq;
using System.Reflection;

using OpenNETCF.ORM;
using System.Xml.Serialization;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public abstract class wfGuidCatalog : wfDataObject
    {
        /// <summary>
        /// Every new instance gets a fresh id, so a record is unique before it is ever stored.
        /// </summary>
        public wfGuidCatalog()
        {
            id = Guid.NewGuid();
        }

        Guid _id;
        /// <summary>Primary key field.</summary>
        [XmlElement("guid")]
        [Field(IsPrimaryKey = true)]
        public Guid id 
        {
            get { return _id; } 
            set { _id = value; }
        }

        string _name;
        /// <summary>Descriptive/search field.</summary>
        [Field(SearchOrder = FieldSearchOrder.First)]
        public string name // display name
        {
            get { return _name; }
            set { _name = value; }
        }

        bool _marked;
        [Field(SearchOrder = FieldSearchOrder.First)]
        [XmlIgnore]
        public bool marked 
        {
            get { return _marked; }
            set { _marked = value; }
        }

        /// <summary>
        /// XML form of marked: true writes "1" and false writes "0". On read only "1" gives true,
        /// so "0", "true" or null all give false.
        /// </summary>
        [XmlElement("marked")]
        public string xml_marked 
        { 
            get 
            {
                return _marked ? "1" : "0";    
            } 
            
            set
            {
                _marked = value == "1";
            } 
        }

        int _pos;
        /// <summary>Sorting field.</summary>
        [Field(SearchOrder = FieldSearchOrder.First, DefaultValue=0)]
        [XmlIgnore]
        public int pos 
        {
            get { return _pos; } 
            set { _pos = value; }
        }
        // Typed equality members
        public override int GetHashCode()
        {
            // Hashes only the id, which agrees with == since equal records always share an id.
            return id.GetHashCode();
        }
        public static bool operator ==(wfGuidCatalog a, wfGuidCatalog b)
        {
            if (object.ReferenceEquals(a, b)) return true;
            // Casts to object so these null checks don't call this operator again and recurse.
            if ((object)a == null || (object)b == null) return false;
            // The same id on two different subclasses compares unequal.
            if (a.GetType() == b.GetType()) return a.id == b.id;
            else return false;
        }
        public static bool operator !=(wfGuidCatalog a, wfGuidCatalog b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            if (obj != null && obj is wfGuidCatalog)
            {
                return this == (wfGuidCatalog)obj;
            }
            else return false;
        }

        public override string ToString()
        {
            return display_name;
        }

        [XmlIgnore]
        public virtual string display_name 
        {
            get { return name; }
        }

        protected override void Update()
        {
            // The record's own row is written before its children, which then take its id as
            // parent_id.
            wfSqlManager.DataStore.Update(this, false, null);

            // Update our relatives
            var array_properties = GetType().GetProperties().
                Where(property => property.PropertyType.IsArray);

            // IsSubclassOf excludes arrays whose element type is exactly wfGuidCatalogChild.
            var properties = array_properties.Where(property =>
                property.PropertyType.GetElementType().IsSubclassOf(typeof(wfGuidCatalogChild)));

            foreach (var property in properties.ToArray())
            {
                // Deleting first makes the stored children match the array exactly; inserting
                // without it would leave old rows beside the new ones. A null array leaves no
                // children stored.
                wfSqlManager.DataStore.Delete(property.PropertyType.GetElementType(), "parent_id", id);
                var children = (wfGuidCatalogChild[])property.GetValue(this, null);

                if (children != null)
                {
                    foreach (var child in children)
                    {
                        child.parent_id = id;
                        wfSqlManager.DataStore.Insert(child);
                    }
                }
            }
        }

    }
}
