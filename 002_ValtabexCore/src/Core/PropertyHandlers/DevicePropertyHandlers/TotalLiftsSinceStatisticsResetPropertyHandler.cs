/*
 * Ties TotalLiftsSinceStatisticsResetProperty to counter 23 of module LeaderMotorsafety1 by
 * passing both and the injected counter handler to the generic base; no factor is given, so the
 * base's three-argument form applies.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class TotalLiftsSinceStatisticsResetPropertyHandler : CounterBasedDevicePropertyHandler<TotalLiftsSinceStatisticsResetProperty>
    {
        /// <summary>
        /// Changing this index makes the handler read a different counter of the same module.
        /// </summary>
        private const int TotalLiftsSinceStatisticsResetCounter = 23;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public TotalLiftsSinceStatisticsResetPropertyHandler(IModuleCounterHandler counterHandler) : base(TotalLiftsSinceStatisticsResetCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
