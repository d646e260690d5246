/*
 * Binds the counter-based handler to counter 11 on LeaderMotorsafety1 with the default factor 1.0,
 * so no scaling is applied in either direction.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class OverloadsPropertyHandler : CounterBasedDevicePropertyHandler<OverloadsProperty>
    {
        private const int OverloadsCounter = 11;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public OverloadsPropertyHandler(IModuleCounterHandler counterHandler) : base(OverloadsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
