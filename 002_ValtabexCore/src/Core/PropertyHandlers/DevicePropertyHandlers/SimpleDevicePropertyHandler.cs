/*
 * Generic write-then-read handler in which one IReadWriteHandler<H> moves a value of type H
 * between a property and Module. The property's IsWritten and IsRead flags decide what each Update
 * does.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Handlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public abstract class SimpleDevicePropertyHandler<H, P>: IDevicePropertyHandler where P : ISimpleReadWriteProperty<H>
    {
        private const int OneStep = 1;

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected SimpleDevicePropertyHandler(IReadWriteHandler<H> handler, Enums.ModuleType module)
        {
            Module = module;
            Handler = handler;
        }

        public void Update(IProductCommunicationHandler communicationHandler, IProperty property)
        {
            if (!(property is P downCast))
            {
                return;
            }

            // SetupCommunicationToFirmware is skipped when neither step is pending, and the event
            // is still raised.
            if (!downCast.IsWritten || !downCast.IsRead)
            {
                communicationHandler.SetupCommunicationToFirmware(Module);
            }
            if (!downCast.IsWritten)
            {
                var value = downCast.Value;
                Handler.Write(communicationHandler, Module, value);
                downCast.IsWritten = true;
            }
            // Reading after writing replaces Value with what the module now holds. Each flag is
            // set only after its handler call returns, so a throw leaves that step for the next
            // Update.
            if (!downCast.IsRead)
            {
                var value = Handler.Read(communicationHandler, Module);
                downCast.Value = value;
                downCast.IsRead = true;
            }
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        protected Enums.ModuleType Module { get; }

        protected IReadWriteHandler<H> Handler { get; }
    }
}
