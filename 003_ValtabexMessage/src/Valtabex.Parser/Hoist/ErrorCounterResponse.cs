using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// A Response telegram of type Errorcounter. Its payload is a flag byte, a counter byte and a
    /// value word, four bytes in all.
    /// </summary>
    public class ErrorCounterResponse : Message
    {

        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destination">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        public ErrorCounterResponse(DestinationAddress destination, SourceAddress sourceAddress, byte flag, byte errorCounter, byte value)
          : base(destination, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Errorcounter);

            temp.AddByte(flag);
            temp.AddByte(errorCounter);
            // value is a byte widened to a word. Responses built here therefore carry 0 to 255,
            // while parsed ones can hold up to 65535.
            temp.AddWord(value);

            Flag = flag;
            ErrorCounter = errorCounter;
            Value = value;

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();

        }

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destination">Address of the intended receiver</param>
        /// <param name="source">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public ErrorCounterResponse(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes)
          : base(destination, source)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            // The read order mirrors the build order: flag, counter, then the word.
            Flag = consumer.GetByte();
            ErrorCounter = consumer.GetByte();
            Value = consumer.GetWord();
        }

        /// <summary>
        /// These getters have no setter, so they are fixed once a constructor assigns them.
        /// </summary>
        public byte Flag { get; }

        public byte ErrorCounter { get; }

        public ushort Value { get; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Flag: {Flag}, ErrorCounter: {ErrorCounter}, Value: {Value}";
        }
    }
}
