/*
 * Reads a module's firmware version with a GetVersionMessage and stores the Version field of the
 * GetVersionResponse. It implements the PerformPropertyUpdate hook of
 * ModuleFirmwarePropertyHandler. There is no IsRead check, so each call queries the module again
 * and then raises a one-of-one progress event.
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
    /// This class takes care of the initialization of a firmware verison property on a product.
    /// </summary>
    public class FirmwareVersionPropertyHandler : ModuleFirmwarePropertyHandler, IModulePropertyHandler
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
            // Other property types are ignored with no message and no event.
            if (!(property is FirmwareVersionProperty firmwareVersionProperty))
            {
                return;
            }

            // Create the getversionmessage
            var getVersion = new GetVersionMessage(module.GetDestination(), SourceAddress.Master_MS1);

            // Send the getversionmessage
            var getVersionResponse = communicationHandler.Send(getVersion, typeof(GetVersionResponse), 600, 5) as GetVersionResponse;

            // Update the version
            firmwareVersionProperty.Read(getVersionResponse.Version);

            // Raised only after the version is stored. A Send that throws skips it.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        #endregion
    }
}
