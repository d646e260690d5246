/*
 * Base of IDevicePropertyHandler, IModulePropertyHandler and IProductPropertyHandler. Its one
 * member is the PropertyUpdateEventHandler event, which all three inherit.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.SettingsHandler;

namespace Valtabex.Core.PropertyHandlers
{
    public interface IPropertyHandler
    {
        event PropertyUpdateEventHandler PropertyUpdateEventHandler;
    }
}
