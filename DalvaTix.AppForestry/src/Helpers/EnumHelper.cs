/*
 * Extension methods that turn an enum value into display data: reflection finds the enum member
 * named by the value and reads its attributes, a description attribute supplies the caption (the
 * member name is used when there is none), and the caption and the value itself are paired into a
 * menu item. A separate class returns the two fixed market captions.
 */
using Resco.Controls.MessageBox;
using System;

namespace DalvaTix.AppForestry.Helpers
{
    public static class EnumHelper
    {
        public static T GetAttribute<T>(this Enum @this) where T : Attribute
        {
            var type = @this.GetType();
            var memInfo = type.GetMember(@this.ToString());
            // Passing false skips inherited attributes, and only the first match is returned, so a
            // member with several attributes of type T yields just one.
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            // When no attribute is found this returns null for the attribute type, which
            // Description relies on to fall back.
            return attributes.Length > 0 ? (T)attributes[0] : default(T);
        }
        public static string Description(this Enum @this)
        {
            var attribute = @this.GetAttribute<DescriptionAttribute>();
            return attribute == null ? @this.ToString() : attribute.Description;
        }
        public static MenuItem ToMenuItem(this Enum @this)
        {
            return new MenuItem(@this.Description(), @this);
        }
        public static string GetName(this Enum @this)
        {
            // The "G" format gives the member name, as the parameterless ToString does.
            return @this.ToString("G");
        }
    }

    /// <summary>
    /// Captions of the two markets a sale contract is chosen from.
    /// </summary>
    public static class TypeContractExtension
    {
        public static string DescriptionInternalMarket() { return "Внутрішній ринок"; }
        public static string DescriptionExternalMarket() { return "Зовнішній ринок"; }
    }
}
