/*
 * Binds the counter-based handler to counter 8 on LeaderMotorsafety1 with a factor of 0.001.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class NormalLiftsSinceServicePropertyHandler : CounterBasedDevicePropertyHandler<NormalLiftsSinceServiceProperty>
    {
        /// <summary>
        /// A raw 1501 reads as 1.501 and is stored as 2; writing 2 sends back 2000, not the
        /// original 1501.
        /// </summary>
        private const double CounterFactor = 0.001;
        private const int NormalLiftsSinceServiceCounter = 8;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public NormalLiftsSinceServicePropertyHandler(IModuleCounterHandler counterHandler) : base(NormalLiftsSinceServiceCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        {
        }
    }
}
