using Valtabex.Core.FirmwareHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class implements the firmware update for hand control
    /// </summary>
    public class HandControlFirmwarePropertyHandler : FirmwarePropertyHandler
    {
        #region Constructors

        public HandControlFirmwarePropertyHandler(IFirmwareHandler firmwareHandler) : base(firmwareHandler) { }

        #endregion

        #region Public Methods

        public override void Update(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            // Hand control is to be in the bootloader (ensure that it listens to message from the application)
            if(communicationHandler.ModuleExists(DestinationAddress.Basic_Hand_Control))
            {
                communicationHandler.SetupCommunicationToBootloader(DestinationAddress.Basic_Hand_Control);
            }

            base.Update(communicationHandler, module, property);
        }

        #endregion

    }
}
