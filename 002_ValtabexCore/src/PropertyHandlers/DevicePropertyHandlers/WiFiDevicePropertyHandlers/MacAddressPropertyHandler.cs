/*
 * Reads the module's MAC address into a MacAddressProperty through an IMacAddressHandler. The
 * value is never written. Each update reports one completed step through
 * PropertyUpdateEventHandler.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.MacAddressHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class MacAddressPropertyHandler : DevicePropertyHandler<MacAddressProperty>
    {
        private const int OneStep = 1;
        private IMacAddressHandler handler;

        public MacAddressPropertyHandler(IMacAddressHandler handler, ModuleType module)
            : base(module)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, MacAddressProperty property)
        {
            // IsRead keeps the read to the first update; later updates keep the stored MacAddress.
            if (!property.IsRead)
            {
                property.MacAddress = handler.Read(communicationHandler, Module);
                property.IsRead = true;
            }
            // Raised whether or not a read took place, with one step done out of one.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
