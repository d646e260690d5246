/*
 * Extends IPropertyHandler with an update of one IProperty that also receives an IProduct
 * alongside the communication handler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers
{
    public interface IProductPropertyHandler: IPropertyHandler
    {
        void Update(IProductCommunicationHandler communicationHandler, IProduct product, IProperty property);
    }
}
