/*
 * Base for MD board modules reached through the Mpc_Leader address, where each board-specific
 * request also carries MdBoardAddress so a subclass can target another board by overriding it.
 * Every operation sends one request over Link and casts the reply to its expected response type. A
 * reply of any other type makes the cast throw. The upgrade sends a start request, then polls
 * status until success or a failure code.
 */
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using System.Threading;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public abstract class Md : MpcGenModule
    {
        public override ProtocolArea FirmwareArea => ProtocolArea.AREA_MD_FW;

        public override DestinationAddress Address => DestinationAddress.Mpc_Leader;

        /// <summary>
        /// Pa advanced boards, there will be one main MD and a motor MD.
        /// Defaults to main MD.
        /// </summary>
        public virtual MdBoardAddress MdBoardAddress => MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_1;

        /// <summary>
        /// The version reply holds both the application and bootloader versions. This method and
        /// GetBootloaderVersion send the same request and each keeps one field.
        /// </summary>
        public override SuperFirmwareVersion GetFirmwareVersion()
        {
            var response = (GetMdFirmwareVersionResponse)Link.Send(new global::Valtabex.Message.Hoist.Mpc.GetMdFirmwareVersionMessage(Address, MdBoardAddress));

            return new SuperFirmwareVersion(response.AppFwVersion);
        }

        public override SuperFirmwareVersion GetBootloaderVersion()
        {
            var response = (GetMdFirmwareVersionResponse)Link.Send(new global::Valtabex.Message.Hoist.Mpc.GetMdFirmwareVersionMessage(Address, MdBoardAddress));

            return new SuperFirmwareVersion(response.BootFwVersion);
        }

        public override void UpdateModule(bool reboot)
        {
            var request = new global::Valtabex.Message.Hoist.Mpc.UpgradeMdMessage(Address, MdBoardAddress);
            Link.Send(request);

            var process = true;

            // The loop exits only on success or by throwing. Any other status keeps it polling
            // every 500 ms.
            while (process)
            {
                Thread.Sleep(500);
                // The status request carries only Address, not MdBoardAddress.
                var statusRequest = new global::Valtabex.Message.Hoist.Mpc.GetMdFwUpgradeStatusMessage(Address);
                var response = (GetMdFwUpgradeStatusResponse)Link.Send(statusRequest);

                if (response.Status == MdFwUpdateStatus.MD_FW_UPDATE_STATUS_SUCCESS)
                    process = false;
                else if (response.Status >= MdFwUpdateStatus.MD_FW_UPDATE_STATUS_FAILED_NO_VALID_APP)
                    throw new FirmwareUpgradeException(Address, "MD reports " + response.Status);
            }
        }

        public override string GetModulePcbaSerial()
        {
            var response = (GetMdProductionDataPart1Response)Link.Send(new global::Valtabex.Message.Hoist.Mpc.GetMdProductionDataPart1Message(Address, MdBoardAddress));

            return response.SerialNumber.ToString();
        }

        /// <summary>
        /// Copies the supply, motor, brake and driver-chip status fields from one reply into
        /// MdMotorStatus.
        /// </summary>
        public MdMotorStatus getMotorStatus()
        {
            var request = new global::Valtabex.Message.Hoist.Mpc.GetMdMotorStatusMessage(Address, MdBoardAddress);
            var response = (GetMdMotorStatusResponse)Link.Send(request);

            return new MdMotorStatus(response.Safe24VOk, response.MotorCurrent, response.MotorVoltage, response.MotorStatus,
                response.BrakeReleased, response.BrakePwmEnabled, response.Drv8705sIcStat1, response.Drv8705sIcStat2, response.Drv8705sVgsVdsStat);
        }

    }
}
