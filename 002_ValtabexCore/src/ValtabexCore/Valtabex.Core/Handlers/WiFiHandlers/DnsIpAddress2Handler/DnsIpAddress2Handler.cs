/*
 * Binds the DNS handler to address id 4, which is ORed into the control byte, and exposes the
 * value as a plain IPAddress for callers.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddressHandler;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.Handlers.WiFiHandlers.DnsIpAddress2Handler
{
    public class DnsIpAddress2Handler : DnsIpAddressHandler.DnsIpAddressHandler, IDnsIpAddress2Handler
    {
        public DnsIpAddress2Handler() : base(4)
        {
        }
        public IPAddress Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            return base.Read(communicationHandler, moduleType);
        }

        public void Write(IProductCommunicationHandler communicationHandler, ModuleType moduleType, IPAddress value)
        {
            // Wraps the address in the ComparableIpAddress type the base class works with, so the
            // shared write, including its DHCP restore, runs unchanged.
            var ip = new ComparableIpAddress(value);
            base.Write(communicationHandler, moduleType, ip);
        }
    }
}
