/*
 * Builds and parses a MESS_SAVE_TIMED_FLAG request whose data is one flag byte followed by one
 * double-word value, with SaveTimedFlagResponse as the expected reply. The value constructor
 * encodes both fields and calls CreateMessage. The byte constructor decodes them in the same
 * order. Flag and Value are get-only, so only the constructors can set them.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SaveTimedFlagMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SaveTimedFlagResponse);

        /// <summary>
        /// Builds the same telegram as the three-argument constructor, then assigns SourceAddress.
        /// </summary>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SaveTimedFlagMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, uint value)
            : this(destinationAddress, flag, value)
        {
            SourceAddress = sourceAddress;
        }

        public SaveTimedFlagMessage(DestinationAddress destinationAddress, byte flag, uint value)
            : base(destinationAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_SAVE_TIMED_FLAG);
            // The byte goes first: for flag 2 and value 500 the data holds the byte 2, then 500 as
            // a double word.
            Flag = flag;
            creator.AddByte(Flag);
            Value = value;
            creator.AddDoubleWord(Value);
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SaveTimedFlagMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Must read the byte and then the double word, matching the write order of the other
            // constructor.
            Flag = consumer.GetByte();
            Value = consumer.GetDoubleWord();
        }

        public byte Flag { get; }
        public uint Value { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; Flag: {Flag}; Value: {Value};";
        }
    }
}
