/*
 * Base for read-only properties. Update reads each property once and sets IsRead itself, so
 * subclasses implement only Read.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public abstract class ReadDevicePropertyHandler<P>: IDevicePropertyHandler where P: ISimpleReadProperty
    {
        private const int OneStep = 1;

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected ReadDevicePropertyHandler(Enums.ModuleType module)
        {
            Module = module;
        }

        public void Update(IProductCommunicationHandler communicationHandler, IProperty property)
        {
            if (!(property is P downCast))
            {
                return;
            }

            // Communication is set up only when a read is pending, and an already-read property
            // just raises the event. If Read throws, IsRead stays false and a later Update
            // retries.
            if (!downCast.IsRead)
            {
                communicationHandler.SetupCommunicationToFirmware(Module);
                Read(communicationHandler, downCast);
                downCast.IsRead = true;
            }
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        /// <summary>
        /// Must fill the property from the device; SetupCommunicationToFirmware(Module) has already
        /// been called.
        /// </summary>
        protected abstract void Read(IProductCommunicationHandler communicationHandler, P property);

        protected Enums.ModuleType Module { get; }
    }
}
