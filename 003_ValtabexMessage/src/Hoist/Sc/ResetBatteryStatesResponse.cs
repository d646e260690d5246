/*
 * Carries the SC reply to a reset-battery-states request, with no data fields. The building
 * constructor takes bytes from a DataArrayCreator keyed to that message type and calls
 * CreateMessage. The receiving constructor just stores the bytes it is given.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class ResetBatteryStatesResponse : Message
    {
        public ResetBatteryStatesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_RESET_BATTERY_STATES, TelegramType);
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public ResetBatteryStatesResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Nothing follows the header fields, so no DataArrayConsumer is created.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // Yields an empty string if the base returns null.
            return base.ToString() ?? "";
        }
    }
}
