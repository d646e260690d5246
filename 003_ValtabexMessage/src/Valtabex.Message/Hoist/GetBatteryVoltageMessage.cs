/*
 * Builds or wraps a battery voltage request that has no fields beyond the MessageGetBatteryVoltage
 * type. The address-only constructor encodes that type and calls CreateMessage. The byte
 * constructor just keeps the received payload as a Normal telegram, and neither parses it nor
 * calls CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetBatteryVoltageMessage : Message
    {
        public GetBatteryVoltageMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetBatteryVoltage);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public GetBatteryVoltageMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
