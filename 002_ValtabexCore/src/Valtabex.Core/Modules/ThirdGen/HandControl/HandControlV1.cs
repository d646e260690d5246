using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.HandControl
{
    /// <summary>
    /// This class encapsulates the functionality of a hand control version 1.
    /// </summary>
    public class HandControlV1 : HandControl
    {
        /// <summary>
        /// Initialize the HandControl v1 with address: FixedDisplay.
        /// </summary>
        public HandControlV1() : base(DestinationAddress.Basic_Hand_Control)
        {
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

        /// <inheritdoc/>
        public override string GetSerialNumber()
        {
            ValtabexCoreLog.CoreLog.Warning("Attempting to fetch the serial number of a V1 hand control - feature is not supported by the module and a default value will be returned.");
            return "Serial num not supported!";
        }

        /// <inheritdoc/>
        public override void SetSerialNumber(string serialNumber)
        {
            ValtabexCoreLog.CoreLog.Warning("Attempting to set the serial number of a V1 hand control - feature is not supported by the module and operation will have no effect.");
        }

        /// <inheritdoc/>
        public override bool EnterBootloader()
        {
            return PerformSystemAction(SystemAction.SystemActionNormalBootloader, true);
        }

        /// <inheritdoc/>>
        public override ModuleType GetModuleType()
        {
            return ModuleType.HandControlV1;
        }

        /// <inheritdoc/>>
        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.HandControlV1;
        }

        /// <inheritdoc/>
        public override string GetModulePcbaSerial()
        {
            return string.Empty;
        }
    }
}
