/*
 * Binds the counter-based handler to counter 17 on LeaderMotorsafety1 with the default factor 1.0,
 * so the property count equals the raw counter in both directions.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class LowBatteryWarningsPropertyHandler : CounterBasedDevicePropertyHandler<LowBatteryWarningsProperty>
    {
        private const int LowBatteryWarningsCounter = 17;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public LowBatteryWarningsPropertyHandler(IModuleCounterHandler counterHandler) : base(LowBatteryWarningsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
