/*
 * Encodes and decodes the reply to GetTimeMessage, whose payload is two uint values: the packed
 * date followed by the packed time. The value constructor writes them in that order through
 * DataArrayCreator and calls CreateMessage. The byte-list constructor reads them back through
 * DataArrayConsumer in the same order. The two sides must stay in step, because swapping one side
 * makes Date and Time trade places.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message contains time and date in SD card format.
    /// </summary>
    public class GetTimeResponse : Message
    {
        /// <inheritdoc />
        public GetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint date, uint time)
            : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_TIME);
            // Each field is written to the builder and copied to its property in the same
            // statement, so in this constructor each property matches what was encoded.
            builder.AddDoubleWord(date); Date = date;
            builder.AddDoubleWord(time); Time = time;
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <inheritdoc />
        public GetTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            // The two GetDoubleWord calls take the fields in the order the value constructor wrote
            // them: date first, then time.
            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Date = dataConsumer.GetDoubleWord();
            Time = dataConsumer.GetDoubleWord();
        }

        /// <summary>
        /// Packed date format.
        /// </summary>
        public uint Date { get; private set; }

        /// <summary>
        /// Packed time format.
        /// </summary>
        public uint Time { get; private set; }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}" +
                $", {nameof(Date)}: {Date}" +
                $", {nameof(Time)}: {Time}";
        }
    }
}
