/*
 * Extends IPropertyHandler with an update of one IProperty that takes only the communication
 * handler, with no module or product given.
 */
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.PropertyHandlers;
using Valtabex.Core.SettingsHandler;

namespace Valtabex.Core.PropertyHandlers
{
    public interface IDevicePropertyHandler: IPropertyHandler
    {
        void Update(IProductCommunicationHandler communicationHandler, IProperty property);
    }
}
