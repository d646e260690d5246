/*
 * Reads the last and next service dates from LeaderCommModule, then writes a pending next service
 * date, so the property follows what the module reports.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.ServiceDatesHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class ServiceDatesPropertyHandler : DevicePropertyHandler<ServiceDatesProperty>
    {
        private const int OneStep = 1;

        private readonly IServiceDatesHandler handler;

        public ServiceDatesPropertyHandler(IServiceDatesHandler handler) : base(ModuleType.LeaderCommModule)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, ServiceDatesProperty property)
        {
            if (!property.IsRead)
            {
                var serviceDates = handler.Read(communicationHandler, Module);
                // Both dates come from a single handler read and are stored together.
                property.Read(serviceDates.LastServiceDate, serviceDates.NextServiceDate);
            }

            if (!property.IsWritten)
            {
                try
                {
                    // Only NextServiceDate is sent; the handler returns both dates, and
                    // property.Write stores them.
                    var serviceDates = handler.Write(communicationHandler, property.NextServiceDate, Module);
                    property.Write(serviceDates.LastServiceDate, serviceDates.NextServiceDate);
                }
                catch (NextServiceDateWriteException exception)
                {
                    // When the write fails, the property takes the value carried by the exception,
                    // so it shows what the module still holds rather than the rejected date. The
                    // exception is then rethrown, property.Write is skipped and the event is not
                    // raised.
                    property.NextServiceDate = exception.RemainingValue;
                    throw;
                }
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
