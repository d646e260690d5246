/*
 * Pairs the host IP address property, an IPAddress value, with an IHostIpAddressHandler for one
 * module. It hands both to SimpleDevicePropertyHandler and adds no members of its own.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.HostIpAddressHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class HostIpAddressPropertyHandler : SimpleDevicePropertyHandler<IPAddress, HostIpAddressProperty>
    {
        public HostIpAddressPropertyHandler(IHostIpAddressHandler handler, ModuleType module)
            : base(handler, module)
        {
        }
    }
}
