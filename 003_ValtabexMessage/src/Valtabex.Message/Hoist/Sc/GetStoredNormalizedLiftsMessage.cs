/*
 * SC request for SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS that has no payload beyond what the
 * creator adds for the message type. The first constructor assembles the message. The second only
 * keeps received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredNormalizedLiftsMessage : RequestMessage
    {
        /// <summary>
        /// Base defaults overridden here: 3 attempts, 1000 ms, and GetStoredNormalizedLiftsResponse
        /// as the response type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetStoredNormalizedLiftsResponse);
        public GetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredNormalizedLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // A null base string becomes an empty string.
            return base.ToString() ?? "";
        }
    }
}
