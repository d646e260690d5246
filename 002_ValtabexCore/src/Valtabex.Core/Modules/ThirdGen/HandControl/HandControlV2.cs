using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.HandControl
{
    /// <summary>
    /// This class encapsulates the functionality of a hand control version 2.
    /// </summary>
    public class HandControlV2 : HandControl
    {
        /// <summary>
        /// Detects whether the firmware on the Hand Control is up to date. Only the Hand Control 
        /// V2 can check for update, since it requires bootloader on the Hand Control side that 
        /// is implemented only in this version.
        /// </summary>
        public bool UpdateAvailable { get; set; }

        /// <summary>
        /// Initialize the HandControl v2 with address: FixedDisplay.
        /// </summary>
        public HandControlV2() : base(DestinationAddress.Basic_Hand_Control)
        {
        }

        /// <inheritdoc/>>
        public override bool EnterBootloader()
        {
            return PerformSystemAction(SystemAction.SystemActionNormalBootloader, false);
        }

        /// <inheritdoc/>>
        public override bool ExitBootloader()
        {
            return PerformSystemAction(SystemAction.SystemActionRestart, false);
        }

        /// <inheritdoc/>>
        public override HoistRole GetHoistRole()
        {
            // Under normal operation using the official protocol the Hand Control has to be connected to a leader hoist.
            // The only case this will not be true will be when using a Hand Control V1 with custom firmware for other purposes.
            return HoistRole.LeaderHoist;
        }

        /// <inheritdoc/>>
        public override SystemId SystemIdMask => SystemId.None;

        /// <inheritdoc/>>
        public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.HandControl;

        /// <inheritdoc/>>
        public override ModuleType GetModuleType()
        {
            return ModuleType.HandControlV2;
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

        /// <inheritdoc/>>
        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.HandControlV2;
        }
    }
}
