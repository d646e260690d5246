/*
 * Reply to the set-wifi-inactive request, sharing its message type but marked as an MPC response.
 * Like the request, it has no fields: one constructor builds a type-only payload and the other
 * keeps received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiInactiveResponse : Message
    {
        public SetWifiInactiveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_INACTIVE, TelegramType);
            DataBytes = dataArray.DataBytes;
            // DataBytes is already assigned when CreateMessage runs, as in every encoding
            // constructor in these files.
            CreateMessage();
        }

        public SetWifiInactiveResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // No fields follow the message type, so the received bytes are only stored and nothing
            // is parsed.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
}
