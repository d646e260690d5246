/*
 * Links the hoist IP address property, typed as IPAddress, to an IHoistIpAddressHandler for one
 * module. Behaviour comes entirely from SimpleDevicePropertyHandler.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.HoistIpAddressHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class HoistIpAddressPropertyHandler : SimpleDevicePropertyHandler<IPAddress, HoistIpAddressProperty>
    {
        public HoistIpAddressPropertyHandler(IHoistIpAddressHandler handler, ModuleType module) 
            : base(handler, module)
        {
        }

    }
}
