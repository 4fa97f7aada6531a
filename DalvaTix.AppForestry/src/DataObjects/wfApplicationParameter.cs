/*
 * Keeps optional feature switches as rows of the wf_Parameter entity, keyed by an encrypted option
 * name, with one column per value type. GetValue and SetValue build the key the same way. SetValue
 * finds or creates the row, writes the column that matches T and saves it. GetValue reads that
 * column back, or returns the caller's default when no row exists. Only bool, int and decimal are
 * handled.
 */
using System;
using System.Linq;

using OpenNETCF.ORM;


using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects
{
    [Entity(NameInStore = "wf_Parameter")]
    [ExchangeAttribute(Import = true, Export = true)]
    public class wfApplicationParameter : wfDataObject
    {
        /// <summary>
        /// The member name, not its numeric value, becomes the stored key, so renaming a member
        /// orphans its saved row.
        /// </summary>
        public enum AddtionalOptionsEnum
        {
            AddtionalOptions,
            BrightnessControl,
            TtnAutoDlc,
            TtnRailDlc,
            InventChangeProduction
        }

        private string _name;
        private bool _boolValue;
        private int _intValue;
        private decimal _decValue;
        private string _strValue;

        /// <summary>
        /// Holds the encrypted option name, never the plain enum name.
        /// </summary>
        [Field(IsPrimaryKey = true)]
        public string Name { get { return _name; } set { _name = value; } }

        [Field]
        public bool BoolValue { get { return _boolValue; } set { _boolValue = value; } }

        [Field]
        public int IntValue { get { return _intValue; } set { _intValue = value; } }

        /// <summary>
        /// Twelve digits with six after the point leave six before it.
        /// </summary>
        [Field(Length = 12, Scale = 6)]
        public decimal DecValue { get { return _decValue; } set { _decValue = value; } }

        [Field]
        public string StrValue { get { return _strValue; } set { _strValue = value; } }

        [Field]
        public DateTime DateValue { get { return _dt; } set { _dt = value; } }
        /// <summary>
        /// A row always carries this date unless DateValue is set; neither accessor below touches
        /// it.
        /// </summary>
        private DateTime _dt = new DateTime(1900, 1, 1);

        public static T GetValue<T>(wfApplicationParameter.AddtionalOptionsEnum paramName, T defaultValue = default(T))
        {
            string name = Crypto.EncryptIt(EnumHelper.GetName(paramName));

            // Lookup is by primary key, so it matches only a row whose Name equals this encrypted
            // text.
            wfApplicationParameter param = wfSqlManager.DataStore.Select<wfApplicationParameter>(name);
            // With no row, GetValue(BrightnessControl, false) returns false.
            if (param == null)
                return defaultValue;

            if (typeof(T) == typeof(bool))
                return (T)Convert.ChangeType(param.BoolValue, typeof(T), null);

            if (typeof(T) == typeof(int))
                return (T)Convert.ChangeType(param.IntValue, typeof(T), null);

            if (typeof(T) == typeof(decimal))
                return (T)Convert.ChangeType(param.DecValue, typeof(T), null);

            // Any other T, such as string, fails here even when a row exists.
            throw new NotSupportedException();
        }

        public static void SetValue<T>(wfApplicationParameter.AddtionalOptionsEnum paramName, T value)
        {
            string name = Crypto.EncryptIt(EnumHelper.GetName(paramName));

            wfApplicationParameter param = wfSqlManager.DataStore.Select<wfApplicationParameter>(name);
            if (param == null)
            {
                // A new row starts with false, 0 and 0 in the typed columns.
                param = new wfApplicationParameter { Name = name };
            }

            // Only the column for T changes; for other types the row is still saved unchanged.
            if (typeof(T) == typeof(bool))
                param.BoolValue = (bool)Convert.ChangeType(value, typeof(bool), null);

            if (typeof(T) == typeof(int))
                param.IntValue = (int)Convert.ChangeType(value, typeof(int), null);

            if (typeof(T) == typeof(decimal))
                param.DecValue = (decimal)Convert.ChangeType(value, typeof(decimal), null);

            param.Save();
        }
    }
}
