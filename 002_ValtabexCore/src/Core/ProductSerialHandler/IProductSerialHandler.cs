/*
 * Gets and sets a product serial string through an IProductCommunicationHandler that the caller
 * supplies. Each operation picks its module by either a ModuleType or a DestinationAddress.
 */
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.ProductSerialHandler
{
    public interface IProductSerialHandler
    {
        string GetProductSerial(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType);
        string GetProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress address);
        void SetProductSerial(IProductCommunicationHandler communicationHandler, Enums.ModuleType moduleType, string serial);
        void SetProductSerial(IProductCommunicationHandler communicationHandler, DestinationAddress moduleType, string serial);
    }
}
