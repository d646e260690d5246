/*
 * Declares an update of a whole product. UpdateProperties takes an IProduct and a communication
 * handler and returns an IProduct, and subscribers can listen on the ProductUpdateEventHandler
 * event.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.SettingsHandler;

namespace Valtabex.Core.PropertyHandlers
{
    public interface IPropertyUpdateHandler
    {
        event ProductUpdateEventHandler ProductUpdateEventHandler;

        IProduct UpdateProperties(IProduct product, IProductCommunicationHandler productCommunication);
        
    }
}
