/*
 * A typed property whose value is exposed as a string.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Model.Properties
{
    public interface IProperty
    {
        PropertyType Type { get; }
        string Value { get; }
    }
}
