/*
 * Moves the WiFi band between a BandProperty and the module the caller passes in, writing a
 * pending value before reading it back.
 */
using Valtabex.Core.Handlers.WiFiHandlers.BandHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.EventHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class BandPropertyHandler : DevicePropertyHandler<BandProperty>
    {
        private const int OneStep = 1;

        private IBandHandler handler;

        public BandPropertyHandler(IBandHandler handler, Enums.ModuleType module) : base(module)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, BandProperty property)
        {
            // Because the write comes first, a read pending in the same call returns the band as
            // the module stored it, and that replaces property.Band.
            if (!property.IsWritten)
            {
                handler.Write(communicationHandler, Module, property.Band);
                // The flag is set only after Write returns, so a throw leaves the write pending
                // for the next Update.
                property.IsWritten = true;
            }

            if (!property.IsRead)
            {
                property.Band = handler.Read(communicationHandler, Module);
                property.IsRead = true;
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
