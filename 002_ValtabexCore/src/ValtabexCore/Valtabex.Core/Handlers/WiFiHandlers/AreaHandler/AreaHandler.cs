/*
 * Reads and writes a module's WiFi area by sending a WifiMessageArea to the module's destination,
 * with Master_AUX as the source and a read or write control byte.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.WiFi;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Handlers.WiFiHandlers.AreaHandler
{
    public class AreaHandler : SimpleValueHandler<WifiArea>, IAreaHandler
    {
        public override WifiArea AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            var message = new WifiMessageArea(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)ControlByte.Read);
            // The reply is cast with as, so a reply of any other type becomes null and throws when
            // Area is read.
            var response = communicationHandler.Send(message, typeof(WifiMessageArea)) as WifiMessageArea;

            return response.Area;
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, WifiArea value)
        {
            var message = new WifiMessageArea(moduleType.GetDestination(), SourceAddress.Master_AUX, (byte)ControlByte.Write, value);
            // A write waits for a WifiMessageResponse but discards it; only the read path returns
            // data.
            communicationHandler.Send(message, typeof(WifiMessageResponse));
        }
    }
}
