/*
 * Asks for a CRC over a flash region given by a 32-bit start Addr and a 32-bit Length, under
 * MessageCheckFlashCrc as a Normal telegram. Building stores each property and then encodes it
 * from that property as a double word, before calling CreateMessage. Parsing reads the two double
 * words back in the same order, Addr first.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetFlashCrcMessage : Message
    {
        public GetFlashCrcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint addr, uint length) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageCheckFlashCrc);

            Addr = addr;
            dataArrayCreator.AddDoubleWord(Addr);

            Length = length;
            dataArrayCreator.AddDoubleWord(Length);

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public GetFlashCrcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            // Swapping these two reads would exchange start and length, because both are uint
            // double words and nothing else in the payload tells them apart.
            Addr = dataArrayConsumer.GetDoubleWord();
            Length = dataArrayConsumer.GetDoubleWord();
        }

        public uint Addr { get; private set; }
        public uint Length { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Addr: {Addr}, Length: {Length}";
        }
    }
}
