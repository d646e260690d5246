/*
 * Describes the reply to the popup request, which has no fields. The building constructor fills
 * DataBytes from the message type alone and calls CreateMessage. The parsing constructor keeps the
 * received list and reads nothing from it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class ShowPopupResponse : Message
    {
        public ShowPopupResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress
            )
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SHOW_POPUP, TelegramType);


            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public ShowPopupResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // Stored as is; with no fields there is nothing to decode.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
