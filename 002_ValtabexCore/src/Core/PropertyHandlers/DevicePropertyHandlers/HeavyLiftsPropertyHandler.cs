/*
 * Binds the counter-based handler to counter 3 on LeaderMotorsafety1 with the default factor 1.0,
 * so no scaling is applied in either direction.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class HeavyLiftsPropertyHandler : CounterBasedDevicePropertyHandler<HeavyLiftsProperty>
    {
        private const int HeavyLiftsCounter = 3;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public HeavyLiftsPropertyHandler(IModuleCounterHandler counterHandler) : base(HeavyLiftsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
