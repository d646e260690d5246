/*
 * Gets and sets a module's WiFi band through WifiMessageBand. The message is addressed via
 * GetDestination, with Master_AUX as the sender and the read or write control byte.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;

namespace Valtabex.Core.Handlers.WiFiHandlers.BandHandler
{
    public class BandHandler : SimpleValueHandler<WifiBand>, IBandHandler
    {
        public override WifiBand AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageBand(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)ControlByte.Read);
            // Requests a WifiMessageBand reply and casts it with as, so a reply of another type
            // becomes null and fails when Band is accessed.
            var response = communicationHandler.Send(message, typeof(WifiMessageBand)) as WifiMessageBand;

            return response.Band;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType module, WifiBand band)
        {
            var message = new WifiMessageBand(module.GetDestination(), SourceAddress.Master_AUX, (byte)ControlByte.Write, band);
            // The acknowledgement is awaited as a WifiMessageResponse, but its content is not
            // inspected.
            communicationHandler.Send(message, typeof(WifiMessageResponse));
        }
    }
}
