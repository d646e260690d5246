/*
 * Carries the MESS_POWER reply, whose payload is a single power byte. The building constructor
 * encodes it and calls CreateMessage, and the parsing constructor reads it back with one GetByte.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetPowerResponse : Message
    {
        public GetPowerResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte power) : 
        base(destinationAddress, sourceAddress) {

            var data = new DataArrayCreator(MessageType.MESS_POWER);
            // The power value is the only field after the type.
            data.AddByte(power);
            Power = power;
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetPowerResponse(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // One byte is consumed; any further bytes in DataBytes are left unread.
            Power = consumer.GetByte();
        }

        public byte Power { get; private set; }

        public override string ToString() {
            return $"{base.ToString()}, Power: {Power}";
        }
    }
}
