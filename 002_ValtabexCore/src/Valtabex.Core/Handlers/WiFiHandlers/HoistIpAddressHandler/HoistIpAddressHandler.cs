/*
 * Exposes the module's IP address as a plain IPAddress on top of the generic WiFi IP parameter
 * handler, which is set up for MESS_WIFI_IP requests and WifiMessageIp replies.
 */
using System.Net;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.HoistIpAddressHandler
{
    public class HoistIpAddressHandler : WiFiParameterIpHandler.WiFiParameterIpHandler, IHoistIpAddressHandler
    {
        public HoistIpAddressHandler() : base(Message.Enums.MessageType.MESS_WIFI_IP, typeof(WifiMessageIp))
        {
        }

        /// <summary>
        /// Hides the inherited Read with an IPAddress-typed version that forwards to it.
        /// </summary>
        public new IPAddress Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            return base.Read(communicationHandler, moduleType);
        }

        public void Write(IProductCommunicationHandler communicationHandler, ModuleType moduleType, IPAddress value)
        {
            // The value is wrapped because the base handler works on ComparableIpAddress.
            var comparableValue = new ComparableIpAddress(value);
            base.Write(communicationHandler, moduleType, comparableValue);
        }
    }
}
