/*
 * Describes the reply to the Wi-Fi WPA PSK request, which has no fields. The building constructor
 * makes a payload from the message type alone and calls CreateMessage. The parsing constructor
 * just stores the received list as DataBytes without reading it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    public class SetWifiWpaPskResponse : Message
    {
        public SetWifiWpaPskResponse(DestinationAddress destinationAddress,
                                     SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK, TelegramType);

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public SetWifiWpaPskResponse(DestinationAddress destinationAddress,
                                     SourceAddress sourceAddress,
                                     IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Appending an empty string leaves the base text unchanged, because there are no
            // fields to show.
            return base.ToString() + "";
        }
    }
}
