/*
 * A module is a property container identified by its ModuleType.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Model
{
    public interface IModule : IPropertyContainer
    {
        ModuleType Type { get; }
    }
}
