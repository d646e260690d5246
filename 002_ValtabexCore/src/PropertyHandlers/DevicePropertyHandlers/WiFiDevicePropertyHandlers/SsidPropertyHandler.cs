/*
 * Keeps an SsidProperty and the module's SSID in step through an ISsidHandler. On each update it
 * writes the property's SSID if not yet written, then reads the module's SSID back if not yet
 * read. It then reports one completed step through PropertyUpdateEventHandler.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.SsidHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class SsidPropertyHandler : DevicePropertyHandler<SsidProperty>
    {
        private const int OneStep = 1;
        private ISsidHandler handler;

        public SsidPropertyHandler(ISsidHandler handler, ModuleType module)
            : base(module)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, SsidProperty property)
        {
            // The write must come before the read, so that the read stores the SSID the module
            // holds after the write. The flags keep repeated updates from sending either request
            // again.
            if (!property.IsWritten)
            {
                handler.Write(communicationHandler, Module, property.Ssid);
                property.IsWritten = true;
            }
            if (!property.IsRead)
            {
                property.Ssid = handler.Read(communicationHandler, Module);
                property.IsRead = true;
            }
            // Fires on every call, including when both flags were already set, with one step done
            // out of one.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
