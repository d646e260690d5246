/*
 * Builds the request telegram for MessageType.MESS_GET_WEIGHT to a destination. It either encodes
 * the telegram from the message type or wraps data bytes passed in, and names GetWeightResponse as
 * its default reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetWeightMessage : RequestMessage
    {
        /// <summary>
        /// Overrides the base defaults: 3 for DefaultAttempts, 1000 for DefaultTimeMs, and
        /// GetWeightResponse as DefaultResponse.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetWeightResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address " +
                  "parameter instead.")]
        public GetWeightMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public GetWeightMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            // The data bytes and the Normal telegram type are set before CreateMessage is called.
            var creator = new DataArrayCreator(MessageType.MESS_GET_WEIGHT);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public GetWeightMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The bytes are kept only when the sequence is a List<byte>; any other sequence leaves
            // DataBytes null. CreateMessage is not called here.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
