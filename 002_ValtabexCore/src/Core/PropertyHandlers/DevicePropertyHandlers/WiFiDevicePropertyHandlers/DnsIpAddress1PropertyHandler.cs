/*
 * Binds the generic write-then-read handler to DnsIpAddress1Property, whose value is an IPAddress,
 * on a module chosen by the caller.
 */
using System.Net;
using Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress1Handler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class DnsIpAddress1PropertyHandler : SimpleDevicePropertyHandler<IPAddress, DnsIpAddress1Property>
    {
        /// <summary>
        /// All update logic lives in SimpleDevicePropertyHandler.
        /// </summary>
        public DnsIpAddress1PropertyHandler(IDnsIpAddress1Handler handler, Enums.ModuleType module): base(handler, module)
        {
        }
    }
}
