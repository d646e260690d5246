/*
 * Builds or wraps an MPC request for battery status, which has no fields of its own. The building
 * constructor encodes only the message type, while the receiving constructor keeps the raw bytes
 * unparsed. The overrides give three attempts and 1000 ms, and name GetBatteryStatusResponse as
 * the expected reply.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetBatteryStatusMessage : RequestMessage
    {
        public GetBatteryStatusMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_BATTERY_STATUS, TelegramType);

            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public GetBatteryStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            
            // No consumer runs here because the request carries no fields, and the `as` cast gives
            // null for input that is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
        }
        
        protected override int DefaultAttempts => 3;
    
        protected override int DefaultTimeMs => 1000;
    
        protected override System.Type DefaultResponse => typeof(GetBatteryStatusResponse);

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
}
