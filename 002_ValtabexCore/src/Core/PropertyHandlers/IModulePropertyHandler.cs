/*
 * Extends IPropertyHandler with an update of one IProperty for a module chosen by ModuleType, sent
 * through the communication handler it is given.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.PropertyHandlers;
using Valtabex.Core.SettingsHandler;

namespace Valtabex.Core.PropertyHandlers
{
    public interface IModulePropertyHandler: IPropertyHandler
    {
        void Update(IProductCommunicationHandler communicationHandler, ModuleType module, IProperty property);
    }
}
