/*
 * Builds or parses the MPC request for the firmware version of one board, under type code 0x32D1.
 * The payload is a single byte holding Board. The building constructor writes it and calls
 * CreateMessage; the parsing constructor only reads it back. The overrides give the RequestMessage
 * base 3 as DefaultAttempts, 1000 (0x3E8) as DefaultTimeMs and GetMdFirmwareVersionResponse as the
 * expected response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdFirmwareVersionMessage : RequestMessage
    {
        public GetMdFirmwareVersionMessage (DestinationAddress destinationAddress, MdBoardAddress Board) : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x32D1, TelegramType);
            // Board is narrowed to one byte, so only its low 8 bits are sent.
            dc.AddByte ((byte) Board);
            this.Board = Board;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetMdFirmwareVersionMessage (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            base.DataBytes = dataBytes as List <byte>;

            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            Board = (MdBoardAddress) dc.GetByte ();
        }

        public MdBoardAddress Board
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"Board: {Board}";

        protected override int DefaultAttempts => 0x03;

        protected override int DefaultTimeMs => 0x3E8;

        /// <summary>
        /// The response class uses the same type code, 0x32D1, and echoes Board as its first byte.
        /// </summary>
        protected override System.Type DefaultResponse => typeof (GetMdFirmwareVersionResponse);
    }
}
