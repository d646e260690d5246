/*
 * Carries two unsigned 32-bit values, Date and Time, in a normal telegram for MessageType.SetTime.
 * Sending writes Date and then Time as double words and ends with CreateMessage. Parsing reads two
 * double words in that same order, so the position of each value in the payload is what tells them
 * apart. Neither value is converted or checked.
 */
using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetTimeMessage : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="date"></param>
        /// <param name="time"></param>
        public SetTimeMessage(DestinationAddress destinationAddress,
                                SourceAddress sourceAddress,
                                uint date,
                                uint time) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetTime);
            // Date is added before Time, and the parse constructor takes the first double word as
            // Date, so swapping these calls would swap the two values on decoding.
            dataCreator.AddDoubleWord(date);
            Date = date;
            dataCreator.AddDoubleWord(time);
            Time = time;
            DataBytes = dataCreator.DataBytes;
            // CreateMessage runs only after both values are in DataBytes and the telegram type is
            // set.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }

        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetTimeMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast gives null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            Date = parser.GetDoubleWord();
            // The second double word becomes Time, matching the send order.
            Time = parser.GetDoubleWord();
        }

        public uint Date { get; private set; }

        public uint Time { get; private set; }

        public override string ToString()
        {
            // Date and Time are printed as raw numbers, without any date formatting.
            return $"{base.ToString()}, Date: {Date}, Time: {Time}";
        }
    }
}
