/*
 * Carries the ADC status reply as three unsigned 16-bit values: Oc, HBridge and Power. One
 * constructor encodes them after the MessageAdcStatus type and finishes with CreateMessage. The
 * other reads them back from received bytes with DataArrayConsumer, in the same order. Both mark
 * the telegram as Response, which tells it apart from GetAdcMessage, since that class uses the
 * same message type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetAdcResponse : Message
    {
        public GetAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort oc, ushort hbridge, ushort power) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageAdcStatus);

            // The write order Oc, HBridge, Power must match the reads in the parsing constructor,
            // or the three values come back under the wrong names.
            dataArrayCreator.AddWord(oc);
            Oc = oc;
            dataArrayCreator.AddWord(hbridge);
            HBridge = hbridge;
            dataArrayCreator.AddWord(power);
            Power = power;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            Oc = dataArrayConsumer.GetWord();
            HBridge = dataArrayConsumer.GetWord();
            Power = dataArrayConsumer.GetWord();
        }

        public ushort Oc { get; private set; }
        public ushort HBridge { get; private set; }
        public ushort Power { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Oc: {Oc}, HBridge: {HBridge}, Power: {Power}";
        }
    }
}
