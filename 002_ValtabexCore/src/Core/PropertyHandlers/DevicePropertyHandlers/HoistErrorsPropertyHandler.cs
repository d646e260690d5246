/*
 * Binds the counter-based handler to counter 20 on LeaderMotorsafety1 with the default factor 1.0,
 * so no scaling is applied in either direction.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class HoistErrorsPropertyHandler : CounterBasedDevicePropertyHandler<HoistErrorsProperty>
    {
        private const int HoistErrorsCounter = 20;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public HoistErrorsPropertyHandler(IModuleCounterHandler counterHandler) : base(HoistErrorsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
