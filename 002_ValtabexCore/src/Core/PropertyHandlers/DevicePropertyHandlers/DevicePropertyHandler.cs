/*
 * Base for handlers bound to one module. Update filters the property by type, points the
 * communication handler at Module, then lets the subclass run its own read and write logic.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public abstract class DevicePropertyHandler<T> : IDevicePropertyHandler
    {
        public abstract event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected DevicePropertyHandler(Enums.ModuleType module)
        {
            Module = module;
        }

        protected abstract void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, T property);

        protected Enums.ModuleType Module { get; }

        public void Update(IProductCommunicationHandler communicationHandler, IProperty property)
        {
            // A property of any other type is ignored without touching the communication handler
            // and without raising the event.
            if (!(property is T downCast))
            {
                return;
            }

            communicationHandler.SetupCommunicationToFirmware(Module);

            PerformPropertyUpdate(communicationHandler, downCast);
        }
    }
}
