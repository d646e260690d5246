// Stand-in for the hoist: the state of the MPC's firmware update: the application and bootloader
// versions the MPC reports, whether the hand control was set into its bootloader through the MPC, and the motor
// driver's update status.
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The MPC's application version (GetMpcFirmwareVersionResponse.AppFwVersion); an upgrade marked after a
        /// program write makes it the version the written image holds.</summary>
        public FirmwareVersion MpcAppFirmwareVersion { get; set; } = new FirmwareVersion(8, 0, 12, FirmwareType.FIRMWARE_TYPE_RELEASE, 1200);

        public FirmwareVersion MpcBootFirmwareVersion { get; set; } = new FirmwareVersion(1, 2, 0, FirmwareType.FIRMWARE_TYPE_RELEASE, 300);

        /// <summary>The motor driver board the last UpgradeMdMessage named, and the update status the MPC reports for it.</summary>
        public MdBoardAddress MdUpgradeBoard { get; set; }

        public MdFwUpdateStatus MdFwUpdateStatus { get; set; } = MdFwUpdateStatus.MD_FW_UPDATE_STATUS_SUCCESS;
    }
}
