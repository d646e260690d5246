using System;
using System.Linq;
using Valtabex.Core.Extensions;

namespace Workbench.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>The value of T whose Description (or name) is the text given, e.g. the band chosen in the import dialog.</summary>
        public static bool TryFromDescription<T>(string description, out T result) where T : struct, Enum
        {
            result = Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(x => x.GetCustomAttributeDescription() == description);
            return Enum.GetValues(typeof(T)).Cast<T>().Any(x => x.GetCustomAttributeDescription() == description);
        }
    }
}
