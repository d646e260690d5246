/*
 * Builds or parses the MPC response to the firmware upgrade status request, under type code
 * 0x32CB. The payload is two bytes, Board and then Status. The building constructor writes both
 * and calls CreateMessage; the parsing constructor reads them back in that order.
 */
using Newtonsoft.Json;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetMdFwUpgradeStatusResponse : Message
    {        
        public GetMdFwUpgradeStatusResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, MdBoardAddress Board, MdFwUpdateStatus Status)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // This is the same type code that GetMdFwUpgradeStatusMessage sends.
            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x32CB, TelegramType);
            // Board and Status are each cut to one byte, so an enum value of 257 would be sent as
            // 1.
            dc.AddByte ((byte) Board);
            this.Board = Board;
            dc.AddByte ((byte) Status);
            this.Status = Status;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetMdFwUpgradeStatusResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The cast leaves DataBytes null when the sequence is not a List<byte>.
            base.DataBytes = dataBytes as List <byte>;

            // Board is read before Status, matching the write order; swapping them would mix up
            // the two values.
            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            Board = (MdBoardAddress) dc.GetByte ();
            Status = (MdFwUpdateStatus) dc.GetByte ();
        }

        public MdBoardAddress Board
        {
            get;
        }
        
        public MdFwUpdateStatus Status
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"Board: {Board}, " +
            $"Status: {Status}";
    }
}
