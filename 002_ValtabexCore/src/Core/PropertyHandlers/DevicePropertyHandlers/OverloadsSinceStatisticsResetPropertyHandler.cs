/*
 * Binds the counter-based handler to counter 26 on LeaderMotorsafety1 with the default factor 1.0,
 * so each Update writes or reads the raw counter value unchanged.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class OverloadsSinceStatisticsResetPropertyHandler : CounterBasedDevicePropertyHandler<OverloadsSinceStatisticsResetProperty>
    {
        private const int OverloadsSinceStatisticsResetCounter = 26;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public OverloadsSinceStatisticsResetPropertyHandler(IModuleCounterHandler counterHandler) : base(OverloadsSinceStatisticsResetCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
