/*
 * Represents a log lift telegram carrying a duration byte and two word values, weight and length.
 * The sending constructor writes them under MessageType.LogLift and calls CreateMessage, and the
 * receiving constructor reads them back from the given bytes in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogLiftMessage : Message
    {
        public LogLiftMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            byte duration,
            ushort weight,
            ushort length) : base(destinationAddress, sourceAddress)
        {
            // The payload order Duration, Weight, Length set here must match the reads in the
            // other constructor.
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogLift);

            creator.AddByte(duration);
            Duration = duration;
            creator.AddWord(weight);
            Weight = weight;
            creator.AddWord(length);
            Length = length;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public LogLiftMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // This constructor does not call CreateMessage; it only keeps the received bytes and
            // parses them.
            DataBytes = dataBytes as List<byte>;

            // One byte for Duration, then a word each for Weight and Length, mirroring the writes
            // above.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            Duration = consumer.GetByte();
            Weight = consumer.GetWord();
            Length = consumer.GetWord();
        }


        /// <summary>
        /// The duration of the lift
        /// </summary>
        public byte Duration { get; private set; }


        /// <summary>
        /// The weigth collected for the lift
        /// </summary>
        public ushort Weight { get; private set; }


        /// <summary>
        /// The length of the lift
        /// </summary>
        public ushort Length { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, " +
                   $"Duration: {Duration}, " +
                   $"Weight: {Weight}, " +
                   $"Length: {Length}";
        }
    }
}
