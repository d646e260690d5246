// Stand-in for the hoist (a device that cannot be had here): the MPC's answers to its firmware update (hoist updates,
// MpcFirmwareUpgradeHandler): the hand control set into its bootloader, the version read, and the mark-upgrade that
// makes the program written to the MPC (WriteProgramMessage, kept by HoistStandIn.Updates.cs) its application: its
// version is the one the image holds at 0x9A7F4, where HexFileManager.ExtractFirmwareVersionMpc reads it; and the motor
// driver's update, whose status the MPC reports as the state holds it.
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Mpc = Valtabex.Message.Hoist.Mpc;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private const int MpcFirmwareVersionAddress = 0x9A7F4;

        private static Message AnswerMpcFirmware(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            if (s.Generation != HoistGeneration.Mpc)
            {
                return null;
            }

            switch (request)
            {
                case Mpc.SetHcBootloaderActiveMessage _:
                    return new Mpc.SetHcBootloaderActiveResponse(Pc, from);
                case Mpc.GetMpcFirmwareVersionMessage _:
                    return new Mpc.GetMpcFirmwareVersionResponse(Pc, from, s.MpcAppFirmwareVersion, s.MpcBootFirmwareVersion);
                case Mpc.MarkUpgradeMpcMessage _:
                    if (s.Programs.TryGetValue(DestinationAddress.Mpc_Leader, out var program))
                    {
                        var version = Enumerable.Range(MpcFirmwareVersionAddress, 8).Select(a => program.TryGetValue(a, out var b) ? b : (byte)0xFF);
                        s.MpcAppFirmwareVersion = new FirmwareVersion(new DataArrayConsumer(version, 0));
                    }

                    return new Mpc.MarkUpgradeMpcResponse(Pc, from);
                case Mpc.UpgradeMdMessage m:
                    s.MdUpgradeBoard = m.Board;
                    return new Mpc.UpgradeMdResponse(Pc, from);
                case Mpc.GetMdFwUpgradeStatusMessage _:
                    return new Mpc.GetMdFwUpgradeStatusResponse(Pc, from, s.MdUpgradeBoard, s.MdFwUpdateStatus);
            }

            return null;
        }
    }
}
