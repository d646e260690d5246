/*
 * Adds read status. ISimpleReadProperty uses new to redeclare IsRead with a setter.
 */
namespace Valtabex.Core.Model.Properties
{
    public interface IReadProperty : IProperty
    {
        bool IsRead { get; }
    }

    public interface ISimpleReadProperty : IReadProperty
    {
        new bool IsRead { get; set; }
    }
}
