/*
 * Binds the counter-based handler to counter 24 on LeaderMotorsafety1 with a factor of 0.001.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class NormalLiftsSinceStatisticsResetPropertyHandler : CounterBasedDevicePropertyHandler<NormalLiftsSinceStatisticsResetProperty>
    {
        /// <summary>
        /// A raw 7321 reads as 7.321 and is stored as 7; writing 7 sends 7000, so detail below the
        /// factor is lost.
        /// </summary>
        private const double CounterFactor = 0.001;
        private const int NormalLiftsSinceStatisticsResetCounter = 24;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public NormalLiftsSinceStatisticsResetPropertyHandler(IModuleCounterHandler counterHandler) :
            base(NormalLiftsSinceStatisticsResetCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        {
        }
    }
}
