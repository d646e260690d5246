/*
 * Handles the SSID as a chunked WiFi string parameter under MESS_WIFI_AP_SSID; 35 bytes of storage
 * allow up to 34 encoded bytes.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.SsidHandler
{
    public class SsidHandler : WiFiParameterStringHandler, ISsidHandler
    {
        private const int BytesAvailableForSsidStorage = 35;

        public SsidHandler() : base(Message.Enums.MessageType.MESS_WIFI_AP_SSID, BytesAvailableForSsidStorage)
        {
        }
    }
}
