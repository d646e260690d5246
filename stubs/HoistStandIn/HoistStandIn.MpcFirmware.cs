// Stand-in for the hoist (a device that cannot be had here): the MPC's answers to its firmware update (hoist updates,
// MpcFirmwareUpgradeHandler): the hand control set into its bootloader, the version read, and the mark-upgrade that
// makes the program written to the MPC (WriteProgramMessage, kept by HoistStandIn.Updates.cs) its application: its
// version is the one the image holds at 0x9A7F4, where HexFileManager.ExtractFirmwareVersionMpc reads it; and the motor
// driver's update, whose status the MPC reports as the state holds it: on success the MD's version becomes the one the
// program written holds at 0x67F4.
using System.Collections.Generic;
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
        private const int MdFirmwareVersionAddress = 0x67F4;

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
                        s.MpcAppFirmwareVersion = VersionInProgram(program, MpcFirmwareVersionAddress);
                    }

                    return new Mpc.MarkUpgradeMpcResponse(Pc, from);
                case Mpc.UpgradeMdMessage m:
                    // The MD's program goes through the MPC too (WriteProgramMessage to the MPC, in the MD's area).
                    s.MdUpgradeBoard = m.Board;
                    if (s.MdFwUpdateStatus == MdFwUpdateStatus.MD_FW_UPDATE_STATUS_SUCCESS && s.Programs.TryGetValue(DestinationAddress.Mpc_Leader, out var mdProgram))
                    {
                        s.MdAppFirmwareVersion = VersionInProgram(mdProgram, MdFirmwareVersionAddress);
                    }

                    return new Mpc.UpgradeMdResponse(Pc, from);
                case Mpc.GetMdFwUpgradeStatusMessage _:
                    return new Mpc.GetMdFwUpgradeStatusResponse(Pc, from, s.MdUpgradeBoard, s.MdFwUpdateStatus);
            }

            return null;
        }

        /// <summary>The version (major, minor, bugfix, type, build) a program holds at this address.</summary>
        private static FirmwareVersion VersionInProgram(IDictionary<int, byte> program, int address) =>
            new FirmwareVersion(new DataArrayConsumer(Enumerable.Range(address, 8).Select(a => program.TryGetValue(a, out var b) ? b : (byte)0xFF), 0));
    }
}
