/*
 * Builds or parses the MPC response that carries a board's application and boot firmware versions,
 * under type code 0x32D1. The payload is a Board byte followed by two FirmwareVersion blocks. Each
 * block is written by that FirmwareVersion's own AddClassBytes into the shared creator, and read
 * back by a FirmwareVersion constructor from the shared consumer. The application version comes
 * before the boot version on both sides, so their order must not change.
 */
using Newtonsoft.Json;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdFirmwareVersionResponse : Message
    {        
        public GetMdFirmwareVersionResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, MdBoardAddress Board, Valtabex.Message.Hoist.HelperClasses.FirmwareVersion AppFwVersion, Valtabex.Message.Hoist.HelperClasses.FirmwareVersion BootFwVersion)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // Uses the same type code as GetMdFirmwareVersionMessage.
            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x32D1, TelegramType);
            dc.AddByte ((byte) Board);
            this.Board = Board;
            // AppFwVersion writes its bytes after the Board byte; a null AppFwVersion or
            // BootFwVersion throws NullReferenceException here.
            AppFwVersion.AddClassBytes (dc);
            this.AppFwVersion = AppFwVersion;
            BootFwVersion.AddClassBytes (dc);
            this.BootFwVersion = BootFwVersion;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetMdFirmwareVersionResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // A sequence that is not a List<byte> comes through this cast as null.
            base.DataBytes = dataBytes as List <byte>;

            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            Board = (MdBoardAddress) dc.GetByte ();
            // Each FirmwareVersion picks up where the previous read stopped, so the first one must
            // take exactly what its AddClassBytes wrote or BootFwVersion will be misread.
            AppFwVersion = new Valtabex.Message.Hoist.HelperClasses.FirmwareVersion (dc);
            BootFwVersion = new Valtabex.Message.Hoist.HelperClasses.FirmwareVersion (dc);
        }

        public MdBoardAddress Board
        {
            get;
        }
        
        public Valtabex.Message.Hoist.HelperClasses.FirmwareVersion AppFwVersion
        {
            get;
        }
        
        public Valtabex.Message.Hoist.HelperClasses.FirmwareVersion BootFwVersion
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"Board: {Board}, " +
            $"AppFwVersion: {AppFwVersion}, " +
            $"BootFwVersion: {BootFwVersion}";
    }
}
