/*
 * Binds the counter-based handler to counter 15 on LeaderMotorsafety1 with the default factor 1.0,
 * so each Update writes or reads the raw value unchanged.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class HeavyLiftsSinceServicePropertyHandler : CounterBasedDevicePropertyHandler<HeavyLiftsSinceServiceProperty>
    {
        private const int HeavyLiftsSinceServiceCounter = 15;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public HeavyLiftsSinceServicePropertyHandler(IModuleCounterHandler counterHandler) : base(HeavyLiftsSinceServiceCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
