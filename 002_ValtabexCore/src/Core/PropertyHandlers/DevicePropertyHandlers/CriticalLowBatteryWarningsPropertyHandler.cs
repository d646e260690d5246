/*
 * Binds the shared counter-based handler to counter 18 on LeaderMotorsafety1 with the default
 * factor of 1.0, so the property count equals the raw counter value in both directions.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class CriticalLowBatteryWarningsPropertyHandler : CounterBasedDevicePropertyHandler<CriticalLowBatteryWarningsProperty>
    {
        private const int CriticalLowBatteryWarningsCounter = 18;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public CriticalLowBatteryWarningsPropertyHandler(IModuleCounterHandler counterHandler) : base(CriticalLowBatteryWarningsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
