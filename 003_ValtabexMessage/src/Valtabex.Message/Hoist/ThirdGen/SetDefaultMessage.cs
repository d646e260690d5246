/*
 * Builds and parses a request whose payload is only the message type code, and its equally empty
 * reply. The sending constructors fill DataBytes from a DataArrayCreator with nothing added and
 * then call CreateMessage. The parsing constructors store received bytes without decoding
 * anything. The request allows 5000 ms per attempt, five times the 1000 ms used by the other
 * requests in these files.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetDefaultMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetDefaultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : this(destinationAddress)
        {
            // Set after the chained constructor has already called CreateMessage.
            SourceAddress = sourceAddress;
        }

        public SetDefaultMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // No Add calls follow, so the payload holds nothing beyond the type code.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_DEFAULT);

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetDefaultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Received bytes are stored as given: there are no fields to decode, and CreateMessage
            // is not called.
            DataBytes = dataBytes as List<byte>;
        }
        protected override int DefaultAttempts => 3;
        /// <summary>
        /// 5000 ms, compared with 1000 ms for the sibling requests; it keeps the same three
        /// attempts.
        /// </summary>
        protected override int DefaultTimeMs => 5000;
        protected override Type DefaultResponse => typeof(SetDefaultResponse);
    }

    public class SetDefaultResponse : Message
    {
        public SetDefaultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            // The reply is built the same way as the request, with the type code only.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_DEFAULT);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetDefaultResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
