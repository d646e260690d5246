/*
 * Represents a log item telegram with six numeric fields, and it can be built either for sending
 * or from received bytes. The first constructor writes the fields into a DataArrayCreator tagged
 * MessageType.LogItem, keeps each value in its property and then calls CreateMessage. The second
 * constructor takes payload bytes and reads the same fields back with a DataArrayConsumer. Both
 * paths work only while the write order and the read order match field for field.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogItemMessage : Message
    {
        public LogItemMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint index,
            uint date,
            uint time,
            byte duration,
            uint weight,
            ushort height) : base(destinationAddress, sourceAddress)
        {
            // Each property is assigned right after its value is written, so the object and the
            // payload hold the same numbers; the write order Index, Date, Time, Duration, Weight,
            // Height sets the payload layout.
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogItem);

            creator.AddDoubleWord(index);
            Index = index;
            creator.AddDoubleWord(date);
            Date = date;
            creator.AddDoubleWord(time);
            Time = time;
            creator.AddByte(duration);
            Duration = duration;
            creator.AddDoubleWord(weight);
            Weight = weight;
            creator.AddWord(height);
            Height = height;

            // CreateMessage is called last, after DataBytes and TelegramType are assigned, so both
            // are in place when it runs.
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public LogItemMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast keeps the caller's own list instance when it is a List<byte>; for any
            // other sequence type it yields null, and that null is what the consumer below
            // receives.
            DataBytes = dataBytes as List<byte>;

            // Reads run in the order the other constructor writes: double words for Index, Date
            // and Time, a byte for Duration, a double word for Weight and a word for Height;
            // moving any read would misplace every value after it.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            Index = consumer.GetDoubleWord();
            Date = consumer.GetDoubleWord();
            Time = consumer.GetDoubleWord();
            Duration = consumer.GetByte();
            Weight = consumer.GetDoubleWord();
            Height = consumer.GetWord();
        }


        /// <summary>
        /// The index of the log item
        /// </summary>
        public uint Index { get; private set; }


        /// <summary>
        /// The date
        /// </summary>
        public uint Date { get; private set; }


        /// <summary>
        /// The time
        /// </summary>
        public uint Time { get; private set; }


        /// <summary>
        /// The duration of the lift
        /// </summary>
        public byte Duration { get; private set; }


        /// <summary>
        /// The weight collected for the lift
        /// </summary>
        public uint Weight { get; private set; }


        /// <summary>
        /// The height of the lift
        /// </summary>
        public ushort Height { get; private set; }


        public override string ToString()
        {
            // Weight is printed before Duration here, so the text order differs from the payload
            // order.
            return $"{base.ToString()}, " +
                   $"Index: {Index}, " +
                   $"Date: {Date}, " +
                   $"Time: {Time}, " +
                   $"Weight: {Weight}, " +
                   $"Duration: {Duration}, " +
                   $"Height: {Height}";
        }
    }
}
