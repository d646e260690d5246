/*
 * Redeclares IsRead, IsWritten and Value with setters, and Value becomes type T instead of string.
 */
namespace Valtabex.Core.Model.Properties
{
    public interface ISimpleReadWriteProperty<T> : IReadProperty, IWriteProperty
    {
        new bool IsRead { get; set; }
        new bool IsWritten { get; set; }
        new T Value { get; set; }
    }
}
