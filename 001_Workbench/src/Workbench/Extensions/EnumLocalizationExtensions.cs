using System;
using System.Reflection;
using Workbench.Enums;
using Workbench.Language.Resources;

namespace Workbench.Extensions
{
    public static class EnumLocalizationExtensions
    {
        /// <summary>
        /// The text of an enum value in the current UI language, from the language resources.
        /// The resource key is the one given by [EnumLocalize("key")] on the member, else "EnumType_Member";
        /// a value without a resource string is shown by its name.
        /// </summary>
        public static string ToLocalString(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var name = value.ToString();
            var field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            var key = field?.GetCustomAttribute<EnumLocalizeAttribute>()?.Key ?? value.GetType().Name + "_" + name;

            return Resources.ResourceManager.GetString(key, Resources.Culture) ?? name;
        }
    }
}
