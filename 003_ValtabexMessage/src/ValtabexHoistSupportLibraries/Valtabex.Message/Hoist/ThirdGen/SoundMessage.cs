/*
 * Builds and parses the MESS_SOUND request, a Normal RequestMessage with SoundResponse as its
 * DefaultResponse, a DefaultAttempts of 3 and a DefaultTimeMs of 1000. Its payload holds
 * SoundCount and SoundLevel as bytes, then SoundOn and SoundOff as words, 6 bytes of fields in
 * all. Only the destination is passed to the base constructor. The obsolete overload assigns
 * SourceAddress after the main constructor has fully built the message.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using Enums;
    using System;
    using System.Collections.Generic;
    using HoistParser;
    using static System.String;

    public class SoundMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }

        protected override int DefaultTimeMs { get { return 1000; } }

        protected override Type DefaultResponse { get { return typeof(SoundResponse); } }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SoundMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte soundCount, byte soundLevel, ushort soundOn, ushort soundOff)
            : this(destinationAddress, soundCount, soundLevel, soundOn, soundOff)
        {
            // This runs after the chained constructor has already called CreateMessage.
            SourceAddress = sourceAddress;
        }

        public SoundMessage(DestinationAddress destinationAddress, byte soundCount, byte soundLevel, ushort soundOn, ushort soundOff)
            : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SOUND);
            dataArrayCreator.AddByte(soundCount);
            SoundCount = soundCount;
            dataArrayCreator.AddByte(soundLevel);
            SoundLevel = soundLevel;
            // The words follow the two bytes, so SoundOn starts at the third field byte and
            // SoundOff at the fifth.
            dataArrayCreator.AddWord(soundOn);
            SoundOn = soundOn;
            dataArrayCreator.AddWord(soundOff);
            SoundOff = soundOff;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Parses a received payload by reading the fields in the order the building constructor
        /// writes them; CreateMessage is not called on this path.
        /// </summary>
        public SoundMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes);
            SoundCount = consumer.GetByte();
            SoundLevel = consumer.GetByte();
            SoundOn = consumer.GetWord();
            SoundOff = consumer.GetWord();
        }

        public byte SoundCount { get; private set; }
        public byte SoundLevel { get; private set; }
        public ushort SoundOn { get; private set; }
        public ushort SoundOff { get; private set; }

        public override string ToString()
        {
            return Format("{0}, SoundCount: {1}, SoundLevel: {2}, SoundOn: {3}, SoundOff: {4}",
                base.ToString(), SoundCount, SoundLevel, SoundOn, SoundOff);
        }
    }
}
