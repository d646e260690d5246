/*
 * Binds the counter-based handler to counter 16 on LeaderMotorsafety1 with the default factor 1.0,
 * so each Update writes or reads the raw value unchanged.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class OverloadsSinceServicePropertyHandler : CounterBasedDevicePropertyHandler<OverloadsSinceServiceProperty>
    {
        private const int OverloadsSinceServiceCounter = 16;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public OverloadsSinceServicePropertyHandler(IModuleCounterHandler counterHandler) : base(OverloadsSinceServiceCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
