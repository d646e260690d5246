/*
 * Describes the reply to the Wi-Fi upgrade request, which has no fields. The building constructor
 * fills DataBytes from the message type and the response telegram type and calls CreateMessage.
 * The parsing constructor keeps the received list as DataBytes without decoding it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class UpgradeWifiResponse : Message
    {
        public UpgradeWifiResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress
            )
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_UPGRADE_WIFI, TelegramType);


            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public UpgradeWifiResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The as cast keeps the caller's own list object when dataBytes is a List<byte>, so no
            // copy is made.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
