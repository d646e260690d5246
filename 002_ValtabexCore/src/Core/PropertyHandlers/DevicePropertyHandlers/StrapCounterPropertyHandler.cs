/*
 * Ties StrapCounterProperty to counter 9 of module LeaderMotorsafety1 by passing both, the
 * injected counter handler and a factor to the generic base constructor; the class adds no
 * behavior of its own.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class StrapCounterPropertyHandler : CounterBasedDevicePropertyHandler<StrapCounterProperty>
    {
        /// <summary>
        /// Passed as a fourth base argument, which the three lift handlers leave out.
        /// </summary>
        private const double CounterFactor = 0.001;
        private const int StrapCounterCounter = 9;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public StrapCounterPropertyHandler(IModuleCounterHandler counterHandler) : base(StrapCounterCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        {
        }
    }
}
