// Stands in for the OpenNETCF.ORM attributes, enums and filters (the customised fork the app was written against).
using System;

namespace OpenNETCF.ORM
{
    public enum KeyScheme { None, Identity, GUID }

    public enum FieldSearchOrder { NotSearchable = 0, Ascending = 1, Descending = 2, First = 3, Second = 4 }

    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class EntityAttribute : Attribute
    {
        public string NameInStore { get; set; }
        public KeyScheme KeyScheme { get; set; }
        public Type Owner { get; set; }
        public bool UseCache { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class FieldAttribute : Attribute
    {
        public string FieldName { get; set; }
        public bool IsPrimaryKey { get; set; }
        public FieldSearchOrder SearchOrder { get; set; }
        public int Length { get; set; }
        public int Precision { get; set; }
        public int Scale { get; set; }
        public bool RequireUniqueValue { get; set; }
        public bool isSoftKey { get; set; }
        public bool ReadOnly { get; set; }
        public object DefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ReferenceAttribute : Attribute
    {
        public ReferenceAttribute(Type referenceEntityType) { ReferenceEntityType = referenceEntityType; }
        public ReferenceAttribute(Type referenceEntityType, string parentKeyField) : this(referenceEntityType) { ParentKeyField = parentKeyField; }
        public ReferenceAttribute(Type referenceEntityType, string parentKeyField, string referencedField) : this(referenceEntityType, parentKeyField) { ReferencedField = referencedField; }
        public Type ReferenceEntityType { get; set; }
        // FK column in the child table
        public string ParentKeyField { get; set; }
        // key column in the owner table (its primary key when not given)
        public string ReferencedField { get; set; }
        public bool Autofill { get; set; }
        public bool CascadeDelete { get; set; }
    }

    public class FilterCondition
    {
        public enum FilterOperator { Equals = 0, Equal = Equals, NotEqual, LessThan, LessThanOrEqual, LessOrEqual = LessThanOrEqual, GreaterThan, GreaterThanOrEqual, Like }

        public FilterCondition() { }
        public FilterCondition(string fieldName, object value) : this(fieldName, value, FilterOperator.Equals) { }
        public FilterCondition(string fieldName, object value, FilterOperator @operator)
        {
            FieldName = fieldName;
            Value = value;
            Operator = @operator;
        }

        public string FieldName { get; set; }
        public object Value { get; set; }
        public FilterOperator Operator { get; set; }
    }
}
