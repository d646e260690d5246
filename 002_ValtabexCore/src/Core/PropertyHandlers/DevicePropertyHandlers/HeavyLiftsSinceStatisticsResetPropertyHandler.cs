/*
 * Binds the counter-based handler to counter 25 on LeaderMotorsafety1 with the default factor 1.0,
 * so each Update writes or reads the raw counter value unchanged.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class HeavyLiftsSinceStatisticsResetPropertyHandler : CounterBasedDevicePropertyHandler<HeavyLiftsSinceStatisticsResetProperty>
    {
        private const int HeavyLiftsSinceStatisticsResetCounter = 25;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public HeavyLiftsSinceStatisticsResetPropertyHandler(IModuleCounterHandler counterHandler) : base(HeavyLiftsSinceStatisticsResetCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
