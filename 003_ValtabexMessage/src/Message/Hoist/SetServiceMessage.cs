/*
 * Carries one unsigned 32-bit value named Date in a normal telegram for MessageType.SetService.
 * Sending writes it as a double word and calls CreateMessage, and parsing reads one double word
 * back into Date. The value passes through as a plain number; neither constructor converts or
 * checks it.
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
    public class SetServiceMessage : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="date"></param>
        public SetServiceMessage(DestinationAddress destinationAddress,
                                SourceAddress sourceAddress,
                                uint date) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetService);
            // The date is written as given, so any calendar encoding has to be applied by the
            // caller before this point.
            dataCreator.AddDoubleWord(date);
            Date = date;
            DataBytes = dataCreator.DataBytes;
            // CreateMessage follows only after DataBytes and TelegramType are set.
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
        public SetServiceMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast yields null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // A single double word is read, matching the single AddDoubleWord on the send side.
            Date = parser.GetDoubleWord();
        }

        public uint Date { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Date: {Date}";
        }
    }
}
