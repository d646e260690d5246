/*
 * Binds the ProtectionMode-typed property to an IProtectionModeHandler for one module. All
 * behaviour comes from SimpleDevicePropertyHandler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.ProtectionModeHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Message.Enums;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class ProtectionModePropertyHandler : SimpleDevicePropertyHandler<ProtectionMode,ProtectionModeProperty>
    {
        public ProtectionModePropertyHandler(IProtectionModeHandler handler, ModuleType module) 
            : base(handler, module)
        {
        }
    }
}
