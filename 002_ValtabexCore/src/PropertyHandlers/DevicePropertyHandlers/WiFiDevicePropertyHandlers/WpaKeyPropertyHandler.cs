/*
 * Pairs the string WPA key property with an IWpaKeyHandler for one module.
 * SimpleDevicePropertyHandler supplies all behaviour.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WpaKeyHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class WpaKeyPropertyHandler : SimpleDevicePropertyHandler<string, WpaKeyProperty>
    {
        public WpaKeyPropertyHandler(IWpaKeyHandler handler, ModuleType module)
            : base(handler, module)
        {
        }
    }
}
