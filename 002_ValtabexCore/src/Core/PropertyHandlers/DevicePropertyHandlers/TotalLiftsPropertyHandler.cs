/*
 * Ties TotalLiftsProperty to counter 1 of module LeaderMotorsafety1 by handing both and the
 * injected counter handler to the generic base constructor.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class TotalLiftsPropertyHandler : CounterBasedDevicePropertyHandler<TotalLiftsProperty>
    {
        private const int TotalLiftsCounter = 1;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        /// <summary>
        /// No factor is passed, so the base's three-argument form is used.
        /// </summary>
        public TotalLiftsPropertyHandler(IModuleCounterHandler counterHandler) : base(TotalLiftsCounter, ModuleContainingTheCounter, counterHandler)
        {
        }
    }
}
