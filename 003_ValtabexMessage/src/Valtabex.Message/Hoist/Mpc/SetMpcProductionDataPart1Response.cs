/*
 * Represents the MPC reply to production-data part 1, which has no fields. Building gives the
 * creator nothing to add before CreateMessage, and parsing stores the received bytes without
 * decoding them.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMpcProductionDataPart1Response : Message
    {
        public SetMpcProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MPC_PRODUCTION_DATA_PART_1, TelegramType);

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMpcProductionDataPart1Response(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;
            // No consumer is created, since there is nothing to read.
            this.DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// If the base returns null, the null-coalescing operator turns it into an empty string.
        /// </summary>
        public override string ToString() => base.ToString() ?? string.Empty;
    }
}
