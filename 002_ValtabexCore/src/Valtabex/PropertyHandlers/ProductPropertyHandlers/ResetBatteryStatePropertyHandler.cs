/*
 * Sends a battery reset to each motor-safety module the product has, once per property. Write
 * walks four module types, followers first, and counts both successfully reset modules and absent
 * ones toward a progress total of four. A failing module does not stop the rest: its exception is
 * stored, and the last stored exception is thrown after the loop. IsWritten is set only when no
 * module failed.
 */
using Valtabex.Core.Extensions;
using System;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.Model;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.EventHandlers;
using Valtabex.Message.Hoist;
using Valtabex.Message.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Enums;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.PropertyHandlers.ProductPropertyHandlers
{
    /// <summary>
    /// This class takes care of the reset battery state property on a product.
    /// </summary>
    public class ResetBatteryStatePropertyHandler : IProductPropertyHandler
    {
        #region Fields

        /// <summary>
        /// Fixed order of the loop: FollowerMotorsafety2, FollowerMotorsafety1, LeaderMotorsafety2,
        /// LeaderMotorsafety1. Its length is the progress total.
        /// </summary>
        private readonly ModuleType[] modulesToReset = { ModuleType.FollowerMotorsafety2, ModuleType.FollowerMotorsafety1,
            ModuleType.LeaderMotorsafety2, ModuleType.LeaderMotorsafety1 };

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Public methods

        /// <summary>
        /// Update the reset battery state property
        /// </summary>
        public void Update(IProductCommunicationHandler communicationHandler, IProduct product, IProperty property) {
            // Other property types are ignored with no communication and no event.
            if (!(property is Model.Properties.ProductProperties.ResetBatteryStateProperty resetBatteryStateProperty)) {
                return;
            }

            if (!resetBatteryStateProperty.IsWritten) {
                Write(communicationHandler, product);
                // Reached only when Write does not throw, so any failed module makes the next call
                // reset all present modules again, including those that already succeeded.
                resetBatteryStateProperty.IsWritten = true;
            }
        }
        #endregion

        #region Private methods

        private void Write(IProductCommunicationHandler communicationHandler, IProduct product) {
            var count = modulesToReset.Length;
            var updated = 0;
            System.Exception lastThrown = null;
            foreach (var module in modulesToReset) {
                // Presence is checked by destination address, and the same address is used for the
                // reset.
                if (product.ModuleExists(module.GetDestination())) {
                    try {
                        ResetBatteryStatusOnModule(communicationHandler, module.GetDestination());
                        updated++;
                    }
                    catch (System.Exception ex) {
                        lastThrown = ex;
                        // continue skips the progress event for a failed module. If the second
                        // module fails and the others succeed, the events are (4,1), (4,2) and
                        // (4,3), so the total is never reached.
                        continue;
                    }
                } else {
                    // An absent module counts as done, so a product with only leaders still
                    // reaches (4,4) when both resets succeed.
                    updated++;
                }
                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(count, updated));
            }
            if (lastThrown != null) {
                // Only the last failure is thrown. Exceptions from earlier failed modules are
                // dropped.
                throw lastThrown;
            }
        }

        private void ResetBatteryStatusOnModule(IProductCommunicationHandler communicationHandler, DestinationAddress address) {
            // Communication is switched to the module's firmware before the reset is sent.
            communicationHandler.SetupCommunicationToFirmware(address);

            var batteryResetMessage = new BatteryResetMessage(address, SourceAddress.Master_MS1);

            // Send waits for a BatteryResetResponse, but its content is not inspected. A throw
            // from Send is caught in Write.
            communicationHandler.Send(batteryResetMessage, typeof(BatteryResetResponse), 600, 5);
        }
        #endregion
    }
}
