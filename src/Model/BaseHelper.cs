using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Cuts fixed-width instrument replies into the MaxLength properties of a record type.
    /// </summary>
    public static class BaseHelper
    {
        public static T ParseFixedLengthString<T>(string input)
        {
            return (T)ParseFixedLengthStringRecursion(input, typeof(T));
        }

        /// <summary>
        /// Fills a new instance of type from input, one slice per MaxLength property in
        /// declaration order, base class properties first. Strings are taken as they are, numbers
        /// only from numeric text (otherwise the default stays), and recursive properties get a
        /// new instance parsed from their slice.
        /// </summary>
        public static object ParseFixedLengthStringRecursion(string input, Type type)
        {
            object result = Activator.CreateInstance(type);
            int position = 0;
            foreach (PropertyInfo property in GetFixedLengthProperties(type))
            {
                MaxLengthAttribute maxLength = (MaxLengthAttribute)property.GetCustomAttributes(typeof(MaxLengthAttribute), true)[0];
                string text = input.Substring(position, maxLength.Length);
                position += maxLength.Length;

                if (maxLength.Recursive)
                {
                    property.SetValue(result, ParseFixedLengthStringRecursion(text, property.PropertyType), null);
                }
                else if (property.PropertyType == typeof(string))
                {
                    property.SetValue(result, text, null);
                }
                else if (StringHelper.IsNumeric(text))
                {
                    property.SetValue(result, Convert.ChangeType(Convert.ToDecimal(text), property.PropertyType), null);
                }
            }
            return result;
        }

        /// <summary>
        /// MaxLength properties of the type and its bases, the base class's first, each class's
        /// in declaration (metadata) order.
        /// </summary>
        private static List<PropertyInfo> GetFixedLengthProperties(Type type)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();
            if (type.BaseType != null)
            {
                properties.AddRange(GetFixedLengthProperties(type.BaseType));
            }
            properties.AddRange(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.IsDefined(typeof(MaxLengthAttribute), true))
                .OrderBy(p => p.MetadataToken));
            return properties;
        }
    }
}
