/*
 * Reads the module's MAC address and formats it as text; the handler offers no write.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.MacAddressHandler
{
    public class MacAddressHandler : IMacAddressHandler
    {
        public string Read(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageMacAddress(moduleType.GetDestination(), SourceAddress.Service_PC, 0x80);
            var response = communicationHandler.Send(message, typeof(WifiMessageMacAddress)) as WifiMessageMacAddress;

            var macBytes = response.MacAddress.GetAddressBytes();
            // Only the first six address bytes are used, each as two upper-case hex digits joined
            // by colons: bytes 0, 26, 43, 60, 77, 94 give 00:1A:2B:3C:4D:5E. A shorter byte array
            // throws IndexOutOfRangeException.
            return $"{macBytes[0]:X2}:{macBytes[1]:X2}:{macBytes[2]:X2}:{macBytes[3]:X2}:{macBytes[4]:X2}:{macBytes[5]:X2}";
        }
    }
}
