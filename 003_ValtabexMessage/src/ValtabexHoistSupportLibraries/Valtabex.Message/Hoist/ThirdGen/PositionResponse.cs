/*
 * Carries a signed 16-bit position in a MESS_POSITION response telegram. The first constructor
 * writes the position as one word into the data bytes created for that type, then calls
 * CreateMessage. The second reads the word back from received bytes through DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PositionResponse : Message
    {
        public PositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, short position) :
            base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POSITION);

            // The ushort cast keeps the bit pattern, so a position of -1 is written as 0xFFFF.
            dataArrayCreator.AddWord((ushort) position);
            Position = position;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public PositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            // The short cast restores the sign, so a word of 65535 reads back as -1.
            Position = (short) dataArrayConsumer.GetWord();
        }

        public short Position { get; private set; }

        public override string ToString() => $"{base.ToString()}, Position: {Position}";
    }
}
