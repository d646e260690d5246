/*
 * Binds the counter-based handler to counter 9 on LeaderMotorsafety1 with a factor of 0.001.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class LiftingActuatorCounterPropertyHandler : CounterBasedDevicePropertyHandler<LiftingActuatorCounterProperty>
    {
        /// <summary>
        /// On read a raw 56789 becomes 56.789 and is stored as 57; on write 57 is sent back as
        /// 57000.
        /// </summary>
        private const double CounterFactor = 0.001;
        private const int LiftingActuatorCounter = 9;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        public LiftingActuatorCounterPropertyHandler(IModuleCounterHandler counterHandler) : base(LiftingActuatorCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        {
        }
    }
}
