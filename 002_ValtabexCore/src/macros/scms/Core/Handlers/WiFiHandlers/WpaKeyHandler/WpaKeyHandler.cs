/*
 * Configures the shared WiFi string parameter handler for the WPA pre-shared key message, passing
 * 64 as the bytes available for key storage.
 */
using Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterStringHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Handlers.WiFiHandlers.WpaKeyHandler
{
    public class WpaKeyHandler : WiFiParameterStringHandler, IWpaKeyHandler, IReadWriteHandler<string>
    {
        private const int BytesAvailableForKeyStorage = 64;

        public WpaKeyHandler()
            : base(MessageType.MESS_WIFI_WPA_PSK, BytesAvailableForKeyStorage)
        {
        }
    }
}
