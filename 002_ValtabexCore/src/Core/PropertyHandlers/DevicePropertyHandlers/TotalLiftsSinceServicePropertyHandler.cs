/*
 * Ties TotalLiftsSinceServiceProperty to counter 13 of module LeaderMotorsafety1 by passing both
 * and the injected counter handler to the generic base; the class adds no behavior of its own.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class TotalLiftsSinceServicePropertyHandler : CounterBasedDevicePropertyHandler<TotalLiftsSinceServiceProperty>
    {
        /// <summary>
        /// The module matches the other lift handlers, and only this index differs.
        /// </summary>
        private const int TotalLiftsSinceServiceCounter = 13;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public TotalLiftsSinceServicePropertyHandler(IModuleCounterHandler counterHandler) : base(TotalLiftsSinceServiceCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
