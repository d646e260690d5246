/*
 * Writes and then reads the hoist identifier through IHoistIdHandler on LeaderCommModule.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.HoistIdHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class HoistIdPropertyHandler : DevicePropertyHandler<HoistIdProperty>
    {
        private const int OneStep = 1;

        private readonly IHoistIdHandler handler;

        public HoistIdPropertyHandler(IHoistIdHandler handler) : base(Enums.ModuleType.LeaderCommModule)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, HoistIdProperty property)
        {
            // Because the write comes first, a read pending in the same call returns the value
            // just written, so the property ends up holding what the module reports.
            if (!property.IsWritten)
            {
                handler.Write(communicationHandler, property.Value, Module);
                // The flag is set only after Write returns; if Write throws, the flag stays false
                // and the next Update retries.
                property.IsWritten = true;
            }

            if (!property.IsRead)
            {
                property.Read(handler.Read(communicationHandler, Module));
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
