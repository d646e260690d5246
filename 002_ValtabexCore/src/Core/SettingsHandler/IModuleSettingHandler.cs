/*
 * Reads, writes and updates one Setting on one module, and each operation has two overloads that
 * address the module by DestinationAddress or by ModuleType. Read, Write and UpdateSetting go
 * through an IProductCommunicationHandler that the caller supplies. UpdateUnavailableSetting takes
 * only the Setting and the module, with no communication handler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.SettingsHandler
{
    public interface IModuleSettingHandler
    {
        void Read(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress);
        void Read(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType);

        void Write(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress);
        void Write(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType);
        

        void UpdateUnavailableSetting(Setting setting, DestinationAddress moduleAddress);
        void UpdateUnavailableSetting(Setting setting, ModuleType moduleType);

        void UpdateSetting(IProductCommunicationHandler communicationHandler, Setting setting, DestinationAddress moduleAddress);
        void UpdateSetting(IProductCommunicationHandler communicationHandler, Setting setting, ModuleType moduleType);
    }
}
