/*
 * Reads and writes the host port number as a 16-bit unsigned value through WifiMessageHostPort.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.HostPortHandler
{
    public class HostPortHandler : SimpleValueHandler<ushort>, IHostPortHandler
    {
        public override ushort AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            // A read uses control byte 0x80. If the reply is not a WifiMessageHostPort, the cast
            // yields null and the PortNumber access throws.
            var message = new WifiMessageHostPort(moduleType.GetDestination(), SourceAddress.Service_PC, 0x80);
            var response = communicationHandler.Send(message, typeof(WifiMessageHostPort)) as WifiMessageHostPort;
            return response.PortNumber;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, ushort value)
        {
            // A write sends control byte 0x00 with the port and expects only a WifiMessageResponse
            // acknowledgement back.
            var message = new WifiMessageHostPort(moduleType.GetDestination(), SourceAddress.Service_PC, 0x00, value);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }
    }
}
