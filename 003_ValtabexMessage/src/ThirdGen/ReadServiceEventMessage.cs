/*
 * Builds and parses a MESS_READ_SERVICE_EVENT request whose data is one double-word index, with
 * ReadServiceEventResponse as the expected reply. The index constructor encodes the index and
 * finishes the telegram with CreateMessage. The byte constructor reads the index back from
 * received data and does not call CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ReadServiceEventMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Names ReadServiceEventResponse as the reply type for this request.
        /// </summary>
        protected override Type DefaultResponse => typeof(ReadServiceEventResponse);

        /// <summary>
        /// Builds the same telegram as the two-argument constructor, then assigns SourceAddress.
        /// </summary>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ReadServiceEventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint index)
            : this(destinationAddress, index)
        {
            SourceAddress = sourceAddress;
        }

        public ReadServiceEventMessage(DestinationAddress destinationAddress, uint index)
            : base(destinationAddress)
        {
            // The index is the only data field, so the byte constructor reads it back with a
            // single GetDoubleWord.
            var creator = new DataArrayCreator(MessageType.MESS_READ_SERVICE_EVENT);
            creator.AddDoubleWord(index);
            Index = index;
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ReadServiceEventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            Index = consumer.GetDoubleWord();
        }

        public uint Index { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Index: {Index}";
        }
    }
}
