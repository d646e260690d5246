/*
 * Contract for writing a firmware image, given as bytes keyed by int, to a module chosen either by
 * ModuleType or by DestinationAddress. It exposes a PropertyUpdateEventHandler event for
 * subscribers.
 */
using System.Collections.Generic;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.FirmwareHandler
{
    public interface IFirmwareHandler
    {
        event PropertyUpdateEventHandler PropertyUpdateEventHandler;
        void WriteFirmware(IProductCommunicationHandler communicationHandler, ModuleType moduleType, IReadOnlyDictionary<int, byte> firmware);
        void WriteFirmware(IProductCommunicationHandler communicationHandler, DestinationAddress moduleAddress, IReadOnlyDictionary<int, byte> firmware);
    }
}
