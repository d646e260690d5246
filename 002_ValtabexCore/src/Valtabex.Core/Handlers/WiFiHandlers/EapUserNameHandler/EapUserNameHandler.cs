/*
 * Handles the EAP user name as a chunked WiFi string parameter under MESS_WIFI_EAP_USERNAME; 33
 * bytes of storage allow at most 32 encoded bytes.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.EapUserNameHandler
{
    public class EapUserNameHandler : WiFiParameterStringHandler, IEapUserNameHandler
    {
        private const int BytesAvailableForStorage = 33;

        public EapUserNameHandler() : base(Message.Enums.MessageType.MESS_WIFI_EAP_USERNAME, BytesAvailableForStorage)
        {
        }
    }
}
