/*
 * Handles the EAP password as a chunked WiFi string parameter under MESS_WIFI_EAP_PASSWORD; 33
 * bytes of storage allow at most 32 encoded bytes to be written.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.EapPasswordHandler
{
    public class EapPasswordHandler : WiFiParameterStringHandler, IEapPasswordHandler
    {
        private const int BytesAvailableForStorage = 33;

        public EapPasswordHandler() : base(Message.Enums.MessageType.MESS_WIFI_EAP_PASSWORD, BytesAvailableForStorage)
        {
        }
    }
}
