/*
 * Reads a module's bootloader version by sending a status telegram and storing the Version field
 * from the reply. The base ModuleBootloaderPropertyHandler.Update first calls
 * SetupCommunicationToBootloader for the module and then this PerformPropertyUpdate, so the query
 * reaches the bootloader. There is no IsRead check, so every call sends the query again.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of a bootloader verison property on a product.
    /// </summary>
    public class BootloaderVersionPropertyHandler : ModuleBootloaderPropertyHandler, IModulePropertyHandler
    {
        #region Fields

        private const int OneStep = 1;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            // Other property types are ignored with no message and no progress event.
            if (!(property is BootloaderVersionProperty bootloaderVersionProperty))
            {
                return;
            }

            // Create the status message
            var statusTelegram = new StatusTelegramMessage(module.GetDestination(), SourceAddress.Master_MS1);

            // Send the status message
            var response = communicationHandler.Send(statusTelegram, typeof(StatusTelegramMessage), 600, 5) as StatusTelegramMessage;

            // Update the bootloader version
            bootloaderVersionProperty.Read(response.Version);

            // Raised after the version is stored. A failing Send throws before this line, so no
            // event is raised for it.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        #endregion
    }
}
