/*
 * Carries a heavy lift reply as a single unsigned 32-bit HeavyLift value under
 * MessageGetHeavyLift, with a Response telegram type. Building encodes it as one double word and
 * calls CreateMessage. Parsing reads one double word back with DataArrayConsumer and does not call
 * CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetHeavyLiftResponse : Message
    {
        public GetHeavyLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint heavyLift) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetHeavyLift);

            dataArrayCreator.AddDoubleWord(heavyLift);
            HeavyLift = heavyLift;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHeavyLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The as cast keeps the payload only for a List<byte>; any other sequence leaves
            // DataBytes null for the consumer.
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            HeavyLift = dataArrayConsumer.GetDoubleWord();
        }

        public uint HeavyLift { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, HeavyLift: {HeavyLift}";
        }
    }
}
