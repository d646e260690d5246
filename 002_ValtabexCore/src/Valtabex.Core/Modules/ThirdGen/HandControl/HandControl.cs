using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.HandControl
{
    /// <summary>
    /// This abstract class encapsulates the functionality of a hand control module.
    /// </summary>
    public abstract class HandControl : ThirdGenModule
    {
        /// <summary>
        /// Initialize the hand control with its destination address.
        /// </summary>
        /// <param name="address">THe device address.</param>
        public HandControl(DestinationAddress address) : base(address)
        {
        }

        /// <inheritdoc/>>
        public override bool Reboot()
        {
            var success = PerformSystemAction(SystemAction.SystemActionRestart, true);

            if (success)
            {
                // Wait for the reset to complete.
                Thread.Sleep(2000);
            }

            return success;
        }
    }
}
