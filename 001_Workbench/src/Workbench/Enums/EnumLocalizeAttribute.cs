using System;

namespace Workbench.Enums
{
    /// <summary>Names the language resource of an enum member (see ToLocalString) when it is not "EnumType_Member".</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumLocalizeAttribute : Attribute
    {
        public EnumLocalizeAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
