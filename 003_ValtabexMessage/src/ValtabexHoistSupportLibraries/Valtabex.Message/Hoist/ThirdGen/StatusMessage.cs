/*
 * Builds the MESS_STATUS request, a Normal RequestMessage that has no fields beyond the type given
 * to DataArrayCreator. Its DefaultResponse is StatusMessageResponse, with a DefaultAttempts of 3
 * and a DefaultTimeMs of 1000. The obsolete overload builds the message first and sets
 * SourceAddress afterwards. The parsing constructor only stores the received bytes.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using Enums;
    using System;
    using System.Collections.Generic;
    using HoistParser;
    using static System.String;

    public class StatusMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }

        protected override int DefaultTimeMs { get { return 1000; } }

        protected override Type DefaultResponse { get { return typeof(StatusMessageResponse); } }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public StatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public StatusMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STATUS);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// The payload is stored as received; there are no fields to decode.
        /// </summary>
        public StatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
