using System.Threading;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public abstract class MpcBase : MpcGenModule
    {
        public override ProtocolArea FirmwareArea => ProtocolArea.AREA_MPC_FW; // MPC is both MpcBoot and MpcApp

        public override SuperFirmwareVersion GetFirmwareVersion() {
            var message = new GetMpcFirmwareVersionMessage(Address);
            var response = (GetMpcFirmwareVersionResponse)Product.Link.Send(message);
            return new SuperFirmwareVersion(response.AppFwVersion);
        }

        public override SuperFirmwareVersion GetBootloaderVersion() {
            var message = new GetMpcFirmwareVersionMessage(Address);
            var response = (GetMpcFirmwareVersionResponse)Product.Link.Send(message);
            return new SuperFirmwareVersion(response.BootFwVersion);
        }

        public override void UpdateModule(bool reboot) {
            // Send MPC specific message to reboot into boot-loader
            var markUpgrade = new MarkUpgradeMpcMessage(Address);
            Link.Send(markUpgrade);
            if (reboot) {
                Reboot(true);
            }
        }

        public void Reboot(bool wait) {
            var reboot = new RebootMessage(Address);
            Link.Send(reboot);

            if (wait) {
                // try for about 10seconds
                var getFwMessage = new GetMpcFirmwareVersionMessage(Address).SetTime(250).SetAttempts(40);
                Product.Link.Send(getFwMessage);

                // DIRTY FIX: That we have to wait a bit after an answer is received from the module.
                // Not sure why exactly.
                Thread.Sleep(2000);
            }
        }
    }
}
