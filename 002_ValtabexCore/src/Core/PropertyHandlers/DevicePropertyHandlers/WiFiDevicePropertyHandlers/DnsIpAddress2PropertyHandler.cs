/*
 * Binds the generic write-then-read handler to DnsIpAddress2Property, whose value is an IPAddress,
 * on a module chosen by the caller.
 */
using System.Net;
using Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress2Handler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class DnsIpAddress2PropertyHandler : SimpleDevicePropertyHandler<IPAddress, DnsIpAddress2Property>
    {
        /// <summary>
        /// All update logic lives in SimpleDevicePropertyHandler.
        /// </summary>
        public DnsIpAddress2PropertyHandler(IDnsIpAddress2Handler handler, Enums.ModuleType module) : base(handler, module)
        {
        }
    }
}
