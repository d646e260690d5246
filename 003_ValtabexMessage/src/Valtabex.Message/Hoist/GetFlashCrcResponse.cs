/*
 * Carries the flash CRC reply under MessageCheckFlashCrc: one ValidRange byte followed by a 16-bit
 * Crc word, as a Response telegram. Building encodes the byte, then the word, then calls
 * CreateMessage. Parsing calls GetByte and then GetWord, in that order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetFlashCrcResponse : Message
    {
        public GetFlashCrcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            byte validRange, ushort crc) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageCheckFlashCrc);

            ValidRange = validRange;
            dataArrayCreator.AddByte(ValidRange);

            Crc = crc;
            dataArrayCreator.AddWord(Crc);

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
       }

        public GetFlashCrcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            ValidRange = dataArrayConsumer.GetByte();
            Crc = dataArrayConsumer.GetWord();
        }

        /// <summary>
        /// Unlike the other message classes here, these properties have public setters. Assigning
        /// them after construction does not re-encode DataBytes, so the payload keeps the values
        /// given to the constructor.
        /// </summary>
        public byte ValidRange { get; set; }
        public ushort Crc { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, ValidRange: {ValidRange}, Crc: {Crc}";
        }
    }
}
