/*
 * Builds an MPC request for MPC_MESSAGE_GET_WIFI_EAP_METHOD that adds no payload fields to the
 * DataArrayCreator. It names GetWifiEapMethodResponse as the reply type, with three attempts and a
 * 1000 ms time value. The second constructor only stores a received payload and decodes nothing
 * from it.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiEapMethodMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(GetWifiEapMethodResponse);
        public GetWifiEapMethodMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_EAP_METHOD, TelegramType);
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetWifiEapMethodMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // The ?? "" turns a null from base.ToString() into an empty string.
            return $"{base.ToString() ?? ""}";
        }
    }
}
