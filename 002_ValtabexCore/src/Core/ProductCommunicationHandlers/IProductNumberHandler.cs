/*
 * Gets a product number as an int for one DestinationAddress, through the
 * IProductCommunicationHandler the caller supplies.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.ProductNumberHandler
{
    public interface IProductNumberHandler
    {
        int GetProductNumber(ProductCommunicationHandlers.IProductCommunicationHandler communicationHandler, DestinationAddress address);
    }
}
