/*
 * Reads last week's total and the average lift figures from LeaderCommModule and, when a write is
 * pending, clears them on the module. Read runs before Write, so within one call the property
 * first shows the figures as they were before the clear.
 */
using System;
using Valtabex.Core.WeekStatisticsHandler;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class WeekStatisticsPropertyHandler : DevicePropertyHandler<WeekStatisticsProperty>
    {
        private const int OneStep = 1;

        private readonly IWeekStatisticsHandler handler;

        public WeekStatisticsPropertyHandler(IWeekStatisticsHandler handler) : base(Enums.ModuleType.LeaderCommModule)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, WeekStatisticsProperty property)
        {
            if (!property.IsRead)
            {
                Read(communicationHandler, property);
            }

            if (!property.IsWritten)
            {
                Write(communicationHandler, property);
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        private void Read(IProductCommunicationHandler communicationHandler, WeekStatisticsProperty property)
        {
            // Both figures come from two separate handler calls and are passed to property.Read
            // together.
            property.Read(handler.GetTotalLiftsLastWeek(communicationHandler, Module), handler.GetAverageLiftsPerWeek(communicationHandler, Module));
        }

        private void Write(IProductCommunicationHandler communicationHandler, WeekStatisticsProperty property)
        {
            try
            {
                handler.ClearWeekStatistics(communicationHandler, Module);
                // property.Write records the clear only after the handler succeeds.
                property.Write();
            }
            catch (Exceptions.ClearWeekStatisticsException exception)
            {
                // A failed clear reports what is left on the module. Those values are stored
                // through property.Read, property.Write is skipped, and the rethrow means the
                // event is not raised.
                property.Read(exception.RemainingTotalLiftsLastWeek, exception.RemainingAverageLiftsLastWeek);
                throw;
            }
        }
    }
}
