/*
 * Reads and writes a module's EAP method with one WifiMessageEap exchange each way. A read sends
 * control byte 0x80 and returns the reply's EapMethod. A write sends control byte 0x00 with the
 * value and expects only a WifiMessageResponse acknowledgement, whose content is not checked.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.EapMethodHandler
{
    public class EapMethodHandler : SimpleReadWriteHandler<EapMethod>, IEapMethodHandler
    {
        public override EapMethod AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageEap(moduleType.GetDestination(), SourceAddress.Service_PC, 0x80);
            var response = communicationHandler.Send(message, typeof(WifiMessageEap)) as WifiMessageEap;
            return response.EapMethod;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, EapMethod value)
        {
            var message = new WifiMessageEap(moduleType.GetDestination(), SourceAddress.Service_PC, 0x00, value);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }
    }
}
