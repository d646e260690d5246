/*
 * SC request for SC_MESSAGE_GET_STORED_TOTAL_LIFTS with no data beyond the message type. The first
 * constructor assembles the message. The second keeps received bytes only.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredTotalLiftsMessage : RequestMessage
    {
        /// <summary>
        /// Base defaults replaced here: 3 attempts, 1000 ms, and GetStoredTotalLiftsResponse as the
        /// response type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetStoredTotalLiftsResponse);
        public GetStoredTotalLiftsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFTS, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredTotalLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // A null from the base becomes an empty string.
            return base.ToString() ?? "";
        }
    }
}
