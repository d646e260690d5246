/*
 * Carries a battery voltage reply as one unsigned 16-bit value, BattVolt. Building encodes it
 * after the MessageGetBatteryVoltage type and calls CreateMessage, and parsing reads the same
 * single word back with DataArrayConsumer. The Response telegram type tells it apart from the
 * request, which shares that message type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetBatteryVoltageResponse : Message
    {
        public GetBatteryVoltageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort battVolt) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetBatteryVoltage);

            dataArrayCreator.AddWord(battVolt);
            BattVolt = battVolt;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetBatteryVoltageResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Only a List<byte> survives the as cast; any other sequence leaves DataBytes null
            // before the consumer is created.
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            BattVolt = dataArrayConsumer.GetWord();
        }

        public ushort BattVolt { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, BattVolt: {BattVolt}";
        }
    }
}
