/*
 * Synchronizes the module clock through IDateTimeHandler on LeaderCommModule, and within one call
 * it reads before it writes.
 */
using Valtabex.Core.DateTimeHandler;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class DateTimePropertyHandler : DevicePropertyHandler<DateTimeProperty>
    {
        private const int OneStep = 1;

        private readonly IDateTimeHandler handler;

        public DateTimePropertyHandler(IDateTimeHandler handler) : base(Enums.ModuleType.LeaderCommModule)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, DateTimeProperty property)
        {
            if (!property.IsRead)
            {
                property.Read(handler.Read(communicationHandler, Module));
            }

            if (!property.IsWritten)
            {
                // The write returns the date and time the handler reports, and property.Write
                // stores that value rather than AdjustedDateTime.
                var dateTime = handler.Write(communicationHandler, property.AdjustedDateTime, Module);
                property.Write(dateTime);
            }

            // This is raised on every call that gets here, including when nothing was pending.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
