/*
 * Exposes the subnet value as a plain IPAddress on top of the generic WiFi IP parameter handler,
 * which is set up for MESS_WIFI_SUB_NET requests and WifiMessageSubnet replies.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.SubnetHandler
{
    public class SubnetHandler : WiFiParameterIpHandler.WiFiParameterIpHandler, ISubnetHandler
    {
        public SubnetHandler() : base(MessageType.MESS_WIFI_SUB_NET, typeof(Message.WiFi.WifiMessageSubnet))
        {
        }

        /// <summary>
        /// Forwards to the inherited Read, typed as IPAddress.
        /// </summary>
        public IPAddress Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            return base.Read(communicationHandler, moduleType);
        }

        public void Write(IProductCommunicationHandler communicationHandler, ModuleType moduleType, IPAddress value)
        {
            // The value is wrapped because the base handler's Write takes a ComparableIpAddress.
            var comparableValue = new ComparableIpAddress(value);
            base.Write(communicationHandler, moduleType, comparableValue);
        }
    }
}
