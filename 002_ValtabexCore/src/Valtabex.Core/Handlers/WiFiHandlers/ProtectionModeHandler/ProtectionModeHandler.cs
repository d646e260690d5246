/*
 * Reads and writes the WiFi protection mode with one WifiMessageProtection exchange in each
 * direction.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.ProtectionModeHandler
{
    public class ProtectionModeHandler : SimpleReadWriteHandler<ProtectionMode>, IProtectionModeHandler
    {
        public override ProtectionMode AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            // A read sends control byte 0x80 and returns the reply's Protection value; a reply of
            // any other type makes the cast null and the access throw.
            var message = new WifiMessageProtection(moduleType.GetDestination(), SourceAddress.Service_PC, 0x80);
            var response = communicationHandler.Send(message, typeof(WifiMessageProtection)) as WifiMessageProtection;
            return response.Protection;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, ProtectionMode value)
        {
            // A write sends control byte 0x00 with the mode and expects only a WifiMessageResponse
            // back.
            var message = new WifiMessageProtection(moduleType.GetDestination(), SourceAddress.Service_PC, 0x00, value);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }
    }
}
