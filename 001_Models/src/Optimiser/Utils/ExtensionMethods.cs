/*
 * Maps enum values to and from the text of their DescriptionAttribute by reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Models.SteelService
{
    public static class ExtensionMethods
    {
        public static String GetDescription(this Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attr)
                    {
                        return attr.Description;
                    }
                }
            }
            // Returns null when the value is not a named member of its enum or carries no
            // Description.
            return (string)null;
        }

        public static T GetEnumValueFromDescription<T>(String description)
        {
            var type = typeof(T);

            foreach (var field in type.GetFields())
            {
                // Returns the first public field whose first Description matches the text exactly,
                // with case sensitivity. If no field matches, the result is default(T), which for
                // an enum is its zero value.
                if (!(field.GetCustomAttributes(typeof(DescriptionAttribute), false) is DescriptionAttribute[] attributes) || attributes.Length <= 0 ||
                    attributes[0].Description != description) continue;

                return (T)Enum.Parse(typeof(T), field.Name);
            }

            return default(T);
        }
    }
}
