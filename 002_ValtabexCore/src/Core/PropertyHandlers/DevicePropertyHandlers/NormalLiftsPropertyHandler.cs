/*
 * Binds the counter-based handler to counter 7 on LeaderMotorsafety1 with a factor of 0.001.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class NormalLiftsPropertyHandler : CounterBasedDevicePropertyHandler<NormalLiftsProperty>
    {
        /// <summary>
        /// A raw 4499 reads as 4.499 and is stored as 4; writing 4 sends 4000.
        /// </summary>
        private const double CounterFactor = 0.001;
        private const int NormalLiftsCounter = 7;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public NormalLiftsPropertyHandler(IModuleCounterHandler counterHandler) : base(NormalLiftsCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        {
        }
    }
}
