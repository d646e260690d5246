/*
 * Builds and parses the request that carries a single 16-bit position, and its empty reply. The
 * sender appends the word after the type code and calls CreateMessage. The parser reads it back
 * with GetWord. Defaults are three attempts of 1000 ms, with SetPositionResponse expected.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

// ReSharper disable once CheckNamespace
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetPositionMessage : RequestMessage
    {
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort position) : this(destinationAddress, position)
        {
            // Set only after the chained constructor has run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public SetPositionMessage(DestinationAddress destinationAddress, ushort position) : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_POSITION);
            // As a ushort, the position ranges from 0 to 65535. A value such as 70000 cannot be
            // passed without an explicit cast, which would wrap it to 4464.
            dataArrayCreator.AddWord(position);
            Position = position;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            // One GetWord read mirrors the single AddWord. DataBytes is null when the input is not
            // a List<byte>.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Position = dataArrayConsumer.GetWord();
        }

        public ushort Position { get; private set; }

        public override string ToString() => $"{base.ToString()}, Position: {Position}";

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetPositionResponse);
    }

    public class SetPositionResponse : Message
    {
        public SetPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            // The reply payload is the type code alone, with no position echoed.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SET_POSITION);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <summary>
        /// Stores the received bytes without decoding them or calling CreateMessage.
        /// </summary>
        public SetPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
