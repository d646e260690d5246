/*
 * SC request for SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS that carries only the message type. Building
 * assembles the message. The byte constructor just stores what was received.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredOverloadLiftsMessage : RequestMessage
    {
        /// <summary>
        /// Base defaults overridden here: 3 attempts, 1000 ms, and GetStoredOverloadLiftsResponse
        /// as the expected answer type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetStoredOverloadLiftsResponse);
        public GetStoredOverloadLiftsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredOverloadLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // If the base returns null, an empty string is returned instead.
            return base.ToString() ?? "";
        }
    }
}
