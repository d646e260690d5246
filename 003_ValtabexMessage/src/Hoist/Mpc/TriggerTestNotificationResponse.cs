/*
 * Describes the reply for the test notification trigger, which carries no fields. The building
 * constructor makes a payload from the message type and the response telegram type and calls
 * CreateMessage. The parsing constructor keeps the received list as DataBytes and reads nothing
 * from it.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class TriggerTestNotificationResponse : Message
    {
        public TriggerTestNotificationResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress
            )
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // TelegramType is set on the line before, so the creator receives the response
            // telegram type.
            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_TRIGGER_TEST_NOTIFICATION, TelegramType);


            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public TriggerTestNotificationResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
