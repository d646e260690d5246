/*
 * A device within a product: it has a DeviceType, holds properties and owns modules. Modules can
 * be found, checked or removed by ModuleType, or found and checked by DestinationAddress.
 */
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public interface IDevice : IPropertyContainer
    {
        DeviceType Type { get; }
        List<IModule> Modules { get; }

        void AddModule(IModule module);
        IModule GetModule(ModuleType type);
        bool HasModule(ModuleType type);
        bool HasModule(DestinationAddress address);
        IModule GetModule(DestinationAddress address);
        bool RemoveModule(ModuleType module);
    }
}
