/*
 * Connects the gateway property, an IPAddress value, to an IGatewayHandler for one module. This
 * class only passes both to SimpleDevicePropertyHandler and defines nothing else.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.GatewayHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class GatewayPropertyHandler : SimpleDevicePropertyHandler<IPAddress, GatewayProperty>
    {
        public GatewayPropertyHandler(IGatewayHandler handler, ModuleType module) 
            : base(handler, module)
        {
        }

    }
}
