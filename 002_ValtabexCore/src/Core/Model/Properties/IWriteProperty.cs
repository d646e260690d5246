/*
 * Adds whether the property's value has been written.
 */
namespace Valtabex.Core.Model.Properties
{
    public interface IWriteProperty : IProperty
    {
        bool IsWritten { get; }
    }
}
