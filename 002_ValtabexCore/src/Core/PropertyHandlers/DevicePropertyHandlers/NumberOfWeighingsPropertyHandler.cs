/*
 * Binds the counter-based handler to counter 21 on LeaderMotorsafety1 with the default factor 1.0,
 * so the property count equals the raw counter in both directions.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class NumberOfWeighingsPropertyHandler : CounterBasedDevicePropertyHandler<NumberOfWeighingsProperty>
    {
        private const int NumberOfWeighingsCounter = 21;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public NumberOfWeighingsPropertyHandler(IModuleCounterHandler counterHandler) : base(NumberOfWeighingsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
