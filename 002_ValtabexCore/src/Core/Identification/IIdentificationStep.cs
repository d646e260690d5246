/*
 * One identification stage that takes a product and returns one, so stages can chain.
 */
using Valtabex.Core.Model;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.Identification
{
    public interface IIdentificationStep
    {
        IProduct ApplyStep(IProduct product, IProductCommunicationHandler communication);
    }
}
