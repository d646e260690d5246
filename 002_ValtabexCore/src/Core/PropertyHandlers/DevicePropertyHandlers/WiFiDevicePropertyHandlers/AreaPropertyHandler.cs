/*
 * Moves the WiFi area between an AreaProperty and the module the caller passes in, writing a
 * pending value before reading it back.
 */
using Valtabex.Core.Handlers.WiFiHandlers.AreaHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.EventHandlers;
using IAreaHandler = Valtabex.Core.Handlers.WiFiHandlers.AreaHandler.IAreaHandler;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class AreaPropertyHandler : DevicePropertyHandler<AreaProperty>
    {
        private const int OneStep = 1;

        private IAreaHandler handler;

        public AreaPropertyHandler(IAreaHandler handler, Enums.ModuleType module) : base(module)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, AreaProperty property)
        {
            // Because the write comes first, a read pending in the same call returns the area as
            // the module stored it, and that replaces property.Area.
            if (!property.IsWritten)
            {
                handler.Write(communicationHandler, Module, property.Area);
                // The flag is set only after Write returns, so a throw leaves the write pending
                // for the next Update and skips the event.
                property.IsWritten = true;
            }

            if (!property.IsRead)
            {
                property.Area = handler.Read(communicationHandler, Module);
                property.IsRead = true;
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
