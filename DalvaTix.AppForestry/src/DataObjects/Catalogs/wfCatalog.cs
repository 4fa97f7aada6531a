/*
 * Abstract base for catalog entries kept in their own database tables: id is the primary key, name
 * is indexed ascending, and marked is stored and also exposed as "1"/"0" for XML. Static helpers
 * either let the user pick an entry through the wfCatalogChoice dialog or load one through
 * wfSqlManager.DataStore from a class name and id. Update saves the row itself and then replaces
 * the rows of every child array property. Equality and hashing depend only on the runtime type and
 * the id, so two objects loaded separately compare equal.
 */
#region Referenzen

using System;
using System.Linq;
using System.Data;
using System.Reflection;

using OpenNETCF.ORM;

using DalvaTix.AppForestry.Systems;

using System.Windows.Forms;

#endregion

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	//==================================================================================================
	//
    ///<summary>
    ///<para>  
    /// Klasse für alle Kataloge, die in der Datenbank in eigenen Tabellen gehalten werden.
    /// d.h. nicht hard codiert sind.
    /// 
    /// id, Name und marked werden dabei vererbt und automatisch von den Abfragen und Speichermethoden unterstützt.
    ///</para>  
    /// </summary>
    //
	//==================================================================================================
    public abstract class wfCatalog : wfDataObject, IComparable<wfCatalog>
    {
        /// <summary>
        /// Backing field for name, written only through SetField in the setter.
        /// </summary>
        private string _name;

		//--------------------------------------------------------------------------------------------------
        ///<summary>Primärschlüssel.</summary>
        [FieldAttribute(IsPrimaryKey = true)]
        public int id { get; set; }
      
		//--------------------------------------------------------------------------------------------------
        ///<summary>Normale Bezeichnung des Datensatzes</summary>
        [FieldAttribute(SearchOrder = FieldSearchOrder.Ascending)]
        public string name
        {
            get { return _name; }
            set { SetField(ref _name, value, "name"); }
        }
        
         [System.Xml.Serialization.XmlIgnore]
        public virtual string display_name
        {
            // ToString returns this value, so a subclass that overrides display_name changes what
            // ToString gives while name stays the stored value.
            get { return name; }
        }
        
        public override string ToString()
        {
            return display_name;
        }
	

		//--------------------------------------------------------------------------------------------------
		///<summary>Die Methode dient zum Sortieren nach Namen.</summary>
        public virtual int CompareTo(wfCatalog other)
        {
            // Ordinal comparison is case-sensitive and goes by character code, so "Z" sorts before
            // "a"; other must not be null.
            return string.Compare(this.name, other.name, StringComparison.Ordinal);
        }

        //---------------------------------------------------------------------------------------------
        public static int CompareNumericNames(string a, string b)
        {
            // Keeps only the digits, wherever they stand: "Abt 12a" gives "12" and "1-2" gives
            // "12". With no digits, Parse throws on the empty string and ia stays -1. A digit run
            // too large for int also leaves -1. A null argument throws before the try.
            string da = new string(a.ToCharArray().Where(c => "1234567890".Contains(c)).ToArray());
            int ia = -1;
            try
            {
                ia = int.Parse(da);
            }
            catch (Exception)
            {
            }

            string db = new string(b.ToCharArray().Where(c => "1234567890".Contains(c)).ToArray());
            int ib = -1;
            try
            {
                ib = int.Parse(db);
            }
            catch (Exception)
            {
            }

            // Example: "Abt 9" against "Abt 10" compares 9 with 10 and gives a negative result,
            // though an ordinal sort puts "Abt 10" first. Names without digits (-1) sort before
            // all numbered ones.
            return ia.CompareTo(ib);
        }

		//--------------------------------------------------------------------------------------------------
		//
        ///<summary>
        ///<para>Property für das XML-Feld.</para>
        ///</summary>
		//
        //--------------------------------------------------------------------------------------------------
        [System.Xml.Serialization.XmlElement("marked")]
        public virtual string xml_marked
        {
            // XML carries the flag as "1" or "0" instead of a boolean.
            get { return marked ? "1" : "0"; }
            // Any text other than exactly "1", including null, sets marked to false.
            set { marked = (value == "1"); }
        }

		//--------------------------------------------------------------------------------------------------
		//
		//<summary>
		//<para>Markierung des Datensatzes.</para>
        //</summary>
		//
        [System.Xml.Serialization.XmlIgnore]
        [FieldAttribute(SearchOrder = FieldSearchOrder.Ascending)]
		public bool marked { get; set; }



        //--------------------------------------------------------------------------------------------------
        ///<summary>Auswahl eines wfCatalog-Datensatzes anhand einer Liste von Objekten wfCatalog</summary>
        public static wfCatalog Choice(wfCatalog[] source, string caption)
        {
            // The dialog's Result is returned only when it closes with OK; a cancel gives null.
            wfCatalogChoice catalog = new wfCatalogChoice(source, caption);
            return catalog.ShowDialog() == DialogResult.OK ? catalog.Result : null;
        }

        //--------------------------------------------------------------------------------------------------
        //
        ///<summary>Auswahl eines wfCatalog-Datensatzes anhand eines Klassennamens</summary>
        //
        //--------------------------------------------------------------------------------------------------
        public static wfCatalog Choice(Type type, string caption)
        {
            // Same as the array overload, but the dialog gets the catalog type instead of a ready
            // list.
            wfCatalogChoice catalog = new wfCatalogChoice(type, caption);
            return catalog.ShowDialog() == DialogResult.OK ? catalog.Result : null;
        }
        //--------------------------------------------------------------------------------------------------
        ///<summary>Holt ein Objekt anhand des Klassennamens.</summary>
        public static wfCatalog GetObject(string class_name, int id)
        {
            // A null or blank class name gives null without a query.
            if (class_name == null || class_name.Trim() == "")
                return null;

            // A bare class name gets the Catalogs namespace prefix.
            class_name = long_class_name(class_name);
            // Only the first row matching id is used. No row, or a row that is not a wfCatalog,
            // gives null.
            object result = wfSqlManager.DataStore.Select(Type.GetType(class_name), null, id).FirstOrDefault();
            if (result is wfCatalog)
                return result as wfCatalog;
            else
                return null;
        }

        //--------------------------------------------------------------------------------------------------
        private static string long_class_name(string class_name)
        {
            // Any dot counts as an already qualified name and is left unchanged.
            if(!class_name.Contains("."))
                class_name = "DalvaTix.AppForestry.DataObjects.Catalogs." + class_name;

            return class_name;
        }
        //--------------------------------------------------------------------------------------------------
        ///<summary>SQL Speichern.</summary>
        protected override void Update()
        {
            // The catalog row is written first, then its children.
            wfSqlManager.DataStore.Update(this);

            // Only public array properties whose element type derives from wfCatalogChild count;
            // an array declared as wfCatalogChild[] itself fails IsSubclassOf and is skipped.
            PropertyInfo[] arrays = GetType().GetProperties()                      // Properties des betreffenden Catalog-Typs
                                             .Where(property => property.PropertyType.IsArray)                  // die als Array ausgelegt sind 
                                             .Where(property => property.PropertyType.GetElementType()          // deren Element
                                                                       .IsSubclassOf(typeof(wfCatalogChild)))   // Subklasse wfCatalogChild ist
                                             .ToArray();

            foreach (PropertyInfo property in arrays) 
            {
                // All stored children of this type for this parent are deleted before the insert,
                // so a save replaces the set. Entries dropped from the array vanish, and a null
                // array clears all children.
                wfSqlManager.DataStore.Delete(property.PropertyType.GetElementType(), "parent_id", id);

                wfCatalogChild[] childs = (wfCatalogChild[])property.GetValue(this, null);
                if (childs != null) 
                {
                    foreach (wfCatalogChild c in childs)
                    {
                        // parent_id is overwritten with this id before the insert, so every child
                        // ends up linked to this catalog.
                        c.parent_id = this.id;
                        wfSqlManager.DataStore.Insert(c);
                    }
                }
            }
        }

		//--------------------------------------------------------------------------------------------------
		///<summary>Gleichheitsbedingung zweier Objekte.</summary>
        public override bool Equals(object obj)
        {
            // Delegates to operator ==, so type and id decide equality.
            if (obj != null && obj is wfCatalog)
                return this == (wfCatalog)obj;
            else
                return false;
        }

		//--------------------------------------------------------------------------------------------------
		///<summary>GetHashCode für die Methode Equals. Gibt id zurück.</summary>
        public override int GetHashCode()
        {
            // Agrees with ==, because equal objects share an id. Objects of different types with
            // the same id get the same hash but stay unequal.
            return id.GetHashCode();
        }

		//--------------------------------------------------------------------------------------------------
        ///<summary>Gleichheitsbedingung zweier Objekte.</summary>
        public static bool operator ==(wfCatalog a, wfCatalog b)
        {
            // Also covers the case where both are null.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // The casts to object stop this check from calling this operator again.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Example: two instances of the same subclass with id 3 are equal even if their names
            // differ, while instances of two different subclasses with id 3 are not.
            if (a.GetType() == b.GetType())
                return a.id == b.id;
            else
                return false;
        }

		//--------------------------------------------------------------------------------------------------
        ///<summary>Ungleichheitsbedingung zweier Objekte.</summary>
        public static bool operator !=(wfCatalog a, wfCatalog b)
        {
            // Negates == so both operators always agree.
            return !(a == b);
        }

        //--------------------------------------------------------------------------------------------------
        ///<summary>Direkter Konstruktor für einfachste Fälle.</summary>
        protected wfCatalog() : base()
        {
        }
    } // ENDE - class wfCatalog
}// ENDE - namespace DalvaTix.AppForestry.DataObjects.Catalogs
