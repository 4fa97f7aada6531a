/*
 * Attaches a description string to any code element. The constructor stores it, the virtual
 * Description property reads it back, and Equals and GetHashCode both go through that property, so
 * an override there also changes comparison.
 */
using System;

namespace DalvaTix.AppForestry.Helpers
{
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionAttribute : Attribute
    {
        public static readonly DescriptionAttribute Default = new DescriptionAttribute();

        public DescriptionAttribute() : this(string.Empty)
        {
        }

        public DescriptionAttribute(string description)
        {
            this._description = description;
        }

        public virtual string Description => DescriptionValue;

        protected string DescriptionValue
        {
            get { return _description; }
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
                return true;

            DescriptionAttribute attribute = obj as DescriptionAttribute;
            // Instances of derived types also count as equal when their descriptions match.
            return (attribute != null) && (attribute.Description == Description);
        }

        public override int GetHashCode()
        {
            return Description.GetHashCode();
        }

        private readonly string _description;
    }
}
