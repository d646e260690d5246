/*
 * Carries the MESS_GET_FLASH_CRC reply: a one-byte ValidRange followed by a 16-bit Crc. The
 * building constructor encodes both values and calls CreateMessage. The parsing constructor reads
 * a byte and then a word from the received data.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetFlashCrcResponse : Message
    {
        public GetFlashCrcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte validRange, ushort crc) : 
        base(destinationAddress, sourceAddress) {
            var data = new DataArrayCreator(MessageType.MESS_GET_FLASH_CRC);
            ValidRange = validRange;
            data.AddByte(ValidRange);
            Crc = crc;
            // After the type, the layout is 1 byte for ValidRange and 2 bytes for Crc.
            data.AddWord(Crc);

            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetFlashCrcResponse(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            ValidRange = consumer.GetByte();
            // The byte must be consumed before the word so the Crc lands on the right offset.
            Crc = consumer.GetWord();            
        }

        /// <summary>
        /// These properties have public setters, but assigning them later does not rewrite
        /// DataBytes, which is built only in the constructor.
        /// </summary>
        public byte ValidRange { get;set; }
        public ushort Crc { get;set; }


        public override string ToString() {
            return $"{base.ToString()}, ValidRange: {ValidRange}, Crc: {Crc}";
        }
    }
}
