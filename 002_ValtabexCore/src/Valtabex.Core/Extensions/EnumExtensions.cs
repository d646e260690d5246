/*
 * Produces readable text for any enum value by reading its DescriptionAttribute through
 * reflection. It falls back to the value's name when there is no attribute or the lookup throws,
 * and ToStringFormatted builds on that result.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Valtabex.Core.Extensions
{
    public static class EnumExtensions
    {
        public static string GetCustomAttributeDescription(this Enum value)
        {
            try
            {
                var attribute = value.GetType().GetField(value.ToString())
                    .GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

                string desc = value.ToString();

                if (attribute is not null)
                    desc = attribute.Description;

                return desc;
            }
            catch
            {
                // Reached for a combined flags value or an undefined number: its ToString names no
                // field, so GetField returns null and the chained call throws.
                return value.ToString();
            }
        }

        /// <summary>The description of the value, or its name with the underscores as spaces (for the Wi-Fi screen).</summary>
        public static string ToStringFormatted(this Enum value)
        {
            return value.GetCustomAttributeDescription().Replace('_', ' ');
        }
    }
}
