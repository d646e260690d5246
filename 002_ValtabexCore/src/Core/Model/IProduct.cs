/*
 * Top of the model tree: a typed property container holding devices and modules. Devices are
 * managed by DeviceType, and modules are searched by ModuleType or DestinationAddress, presumably
 * including those inside its devices.
 */
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public interface IProduct : IPropertyContainer
    {
        ProductType Type { get; }
        List<IDevice> Devices { get; }
        List<IModule> Modules { get; }
        void AddDevice(IDevice device);
        IDevice GetDevice(DeviceType type);
        bool HasDevice(DeviceType type);
        bool RemoveDevice(DeviceType type);
        bool ModuleExists(ModuleType type);
        bool ModuleExists(DestinationAddress address);
        IModule FindModule(ModuleType type);
        IModule FindModule(DestinationAddress address);
    }
}
