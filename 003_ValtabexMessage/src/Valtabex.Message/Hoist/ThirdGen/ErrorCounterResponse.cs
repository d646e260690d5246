using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Error counter responses.
    /// </summary>
    public class ErrorCounterResponse : Message
    {
        /// <summary>
        /// Constructor used to send a error counter response.
        /// </summary>
        /// <param name="destination">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="flag">The flag</param>
        /// <param name="errorCounter">The error counter</param>
        /// <param name="value">The value</param>
        public ErrorCounterResponse(DestinationAddress destination, SourceAddress sourceAddress, byte flag, byte errorCounter, byte value) : base(destination, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_ERROR_COUNTER);

            // The wire order is flag, then error counter, then value as a word. The receiving
            // constructor reads them back in this same order.
            builder.AddByte(flag);
            Flag = flag;
            builder.AddByte(errorCounter);
            ErrorCounter = errorCounter;
            // The byte parameter is widened to a word. A sent value is therefore 0 to 255, while a
            // received one can reach 65535.
            builder.AddWord(value);
            Value = value;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a error counter response.
        /// </summary>
        /// <param name="destination">The destination address</param>
        /// <param name="source">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public ErrorCounterResponse(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes) : base(destination, source)
        {
            TelegramType = TelegramType.Response;
            // The "as" cast gives null unless the caller passes a List<byte>, and the consumer is
            // then built on that null.
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Flag = consumer.GetByte();
            ErrorCounter = consumer.GetByte();
            Value = consumer.GetWord();
        }

        public byte Flag { get; }
        public byte ErrorCounter { get; }
        /// <summary>
        /// This is a ushort so it can hold the full word returned by GetWord, not just the byte
        /// range the sending constructor accepts.
        /// </summary>
        public ushort Value { get; }


        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Flag: {Flag}, ErrorCounter: {ErrorCounter}, Value: {Value}";
        }
    }
}
