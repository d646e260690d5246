/*
 * Uploads firmware to a module through the injected IFirmwareHandler. If the property has a
 * preloader, that image is uploaded first. The base Update puts the module into bootloader
 * communication before PerformPropertyUpdate runs. Progress from the firmware handler is rescaled
 * so both uploads share one 0–100 scale: the preloader covers its share of the total size and the
 * firmware covers the rest. Each upload subscribes a temporary lambda to the firmware handler's
 * event and removes it in finally. IsWritten then blocks repeated uploads.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Extensions;
using Valtabex.Core.FirmwareHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of a firmware property on a product.
    /// </summary>
    public class FirmwarePropertyHandler : ModuleBootloaderPropertyHandler, IModulePropertyHandler
    {
        #region Constructors

        public FirmwarePropertyHandler(IFirmwareHandler firmwareHandler)
        {
            this.firmwareHandler = firmwareHandler;
        }

        #endregion

        #region Fields

        private readonly IFirmwareHandler firmwareHandler;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            if (!(property is FirmwareProperty firmwareProperty))
            {
                return;
            }

            // Already-written firmware is skipped without any upload or event.
            if (firmwareProperty.IsWritten)
            {
                return;
            }
            
            // The preloader must go first, because the firmware's progress scale starts where the
            // preloader's ends.
            UploadPreloaderPart(communicationHandler, module, firmwareProperty);

            UploadFirmwarePart(communicationHandler, module, firmwareProperty);

            // Set only if both uploads return. An exception from either leaves it false, so the
            // next call uploads both images again.
            firmwareProperty.IsWritten = true;
        }

        private void UploadFirmwarePart(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, FirmwareProperty firmwareProperty)
        {
            // Share of the total size taken by the preloader. For example, 20000 of 100000 bytes
            // gives 0.2, leaving 0.8 for the firmware.
            var preloaderPart = firmwareProperty.GetPreloaderSize() / (double)firmwareProperty.GetTotalSize();
            var firmwarePart = 1 - preloaderPart;

            PropertyUpdateEventHandler updateCollectedHandler = (sender, update) => {
                var fraction = update.GetFraction();
                // With that example, a firmware fraction of 0.5 gives 0.2 + 0.8 × 0.5 = 0.6,
                // reported as 60 of 100.
                var totalFraction = preloaderPart + firmwarePart * fraction;
                // The int cast truncates, so 0.599 becomes 59, not 60.
                var totalProgress = (int)(totalFraction * 100);
                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(100, totalProgress));
            };

            try
            {
                firmwareHandler.PropertyUpdateEventHandler += updateCollectedHandler;

                firmwareHandler.WriteFirmware(communicationHandler, module, firmwareProperty.RawBytes);
            }
            finally
            {
                // Unsubscribing in finally stops this lambda from forwarding events from later
                // WriteFirmware calls, even when this upload threw.
                firmwareHandler.PropertyUpdateEventHandler -= updateCollectedHandler;
            }
        }

        private void UploadPreloaderPart(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, FirmwareProperty firmwareProperty)
        {
            // Without a preloader nothing is sent here, and the firmware part still starts from
            // the preloaderPart computed from the sizes.
            if (!firmwareProperty.HasPreloader())
            {
                return;
            }

            var preloaderPart = firmwareProperty.GetPreloaderSize() / (double)firmwareProperty.GetTotalSize();

            PropertyUpdateEventHandler updateCollectedHandler = (sender, update) => {
                var fraction = update.GetFraction();
                // Preloader progress runs from 0 up to preloaderPart × 100, for example 0 to 20
                // for a 0.2 share, so the firmware range continues from there without a jump.
                var preloaderfraction = preloaderPart * fraction;
                var preloaderProgress = (int)(preloaderfraction * 100);
                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(100, preloaderProgress));
            };

            try
            {
                firmwareHandler.PropertyUpdateEventHandler += updateCollectedHandler;

                firmwareHandler.WriteFirmware(communicationHandler, module, firmwareProperty.PreloaderRawBytes);
            }
            finally
            {
                firmwareHandler.PropertyUpdateEventHandler -= updateCollectedHandler;
            }
        }
        #endregion
    }
}
