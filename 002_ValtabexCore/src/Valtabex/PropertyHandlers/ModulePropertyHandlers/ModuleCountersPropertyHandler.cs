/*
 * Reads each pending counter of a module's counters property through the injected
 * IModuleCounterHandler and raises a progress event after each one. Counters flagged NoAction or
 * Unavailable on entry are skipped before any call. The flag a counter ends with after its handler
 * call decides whether the next pending counter is queried over communication or passed to
 * UpdateUnavailableCounter. This mirrors the settings handler's loop.
 */
using Valtabex.Core.CountersHandler;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Counter = Valtabex.Core.CountersHandler.Counter;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of initializing the module counters property on a module
    /// </summary>
    public class ModuleCountersPropertyHandler : ModuleFirmwarePropertyHandler, IModulePropertyHandler
    {
        #region Constructors

        public ModuleCountersPropertyHandler(IModuleCounterHandler counterHandler)
        {
            this.counterHandler = counterHandler;
        }

        #endregion

        #region Fields

        private readonly IModuleCounterHandler counterHandler;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            if (!(property is ModuleCountersProperty moduleCountersProperty))
            {
                return;
            }

            // Progress total, for example 4 pending counters give events (4,1) to (4,4). The final
            // event reaches the total only when this count matches what RequiresAnyUpdate lets
            // through.
            var numberOfCountersToUpdate = moduleCountersProperty.GetNumberOfCountersToUpdate();
            var countersUpdated = 0;
            // Starts true, so the first pending counter is always queried.
            var moduleResponding = true;

            foreach (var counter in moduleCountersProperty.GetAll())
            {
                if (!RequiresAnyUpdate(counter))
                {
                    continue;
                }

                if (moduleResponding)
                {
                    // Read the counter from the module
                    counterHandler.UpdateCounter(communicationHandler, counter, module);
                }
                else
                {
                    // Previous counter indicated that the module was not responding - be alert on Unavailable counters (to avoid timeout) 
                    counterHandler.UpdateUnavailableCounter(counter, module);
                }

                // Determine if module is responsive support (to support quick response on unavailable counters)
                moduleResponding = counter.Flag != CounterFlag.Unavailable;

                // Counts counters handled by either branch.
                countersUpdated++;

                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(numberOfCountersToUpdate, countersUpdated));
            }
        }

        #endregion

        #region Private Methods

        private bool RequiresAnyUpdate(Counter counter)
        {
            // Counters already Unavailable on entry never reach the handlers. Only flags set
            // during the loop can switch moduleResponding to false.
            return counter.Flag != CounterFlag.NoAction && counter.Flag != CounterFlag.Unavailable;
        }
        #endregion
    }
}
