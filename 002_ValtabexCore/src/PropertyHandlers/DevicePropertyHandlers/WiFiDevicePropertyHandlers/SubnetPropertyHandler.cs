/*
 * Connects the subnet property, an IPAddress value, to an ISubnetHandler for one module. This
 * class passes both to SimpleDevicePropertyHandler and has no logic of its own.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.SubnetHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class SubnetPropertyHandler : SimpleDevicePropertyHandler<IPAddress, SubnetProperty>
    {
        public SubnetPropertyHandler(ISubnetHandler handler, ModuleType module) 
            : base(handler, module)
        {
        }
    }
}
