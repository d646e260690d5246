/*
 * Configures the counter-based device handler to expose counter 22 of the LeaderMotorsafety1
 * module as the battery counter, with a factor of 0.001. All reading is done by the base class
 * through the injected IModuleCounterHandler.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of battery counter property on product. 
    /// </summary>
    public class BatteryCounterPropertyHandler : CounterBasedDevicePropertyHandler<BatteryCounterProperty>
    {
        #region Fields

        private const double CounterFactor = 0.001;
        private const int BatteryCounterCounter = 22;
        private const Enums.ModuleType ModuleContainingTheCounter = Enums.ModuleType.LeaderMotorsafety1;

        #endregion

        #region Constructors

        /// <summary>
        /// The constants go to the base constructor in this order: counter number, module, counter
        /// handler, factor. The class adds no behaviour of its own.
        /// </summary>
        public BatteryCounterPropertyHandler(IModuleCounterHandler counterHandler) :
            base(BatteryCounterCounter, ModuleContainingTheCounter, counterHandler, CounterFactor)
        { }

        #endregion
    }
}
