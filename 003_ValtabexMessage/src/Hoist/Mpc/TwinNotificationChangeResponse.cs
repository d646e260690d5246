/*
 * Describes the reply to the twin notification change request and echoes its two fields, a
 * Notification value and an Active flag. The building constructor writes a word and then a bool,
 * then calls CreateMessage. The parsing constructor reads the same two values in that order,
 * matching the encoding used by TwinNotificationChangeMessage.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System.Collections.Generic;

    public class TwinNotificationChangeResponse : Message
    {
        public TwinNotificationChangeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            Notification Notification,
            bool Active)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_TWIN_NOTIFICATION_CHANGE, TelegramType);

            dataArray.AddWord((ushort)Notification);
            this.Notification = Notification;
            dataArray.AddBool(Active);
            this.Active = Active;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public TwinNotificationChangeResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;

            // DataArrayConsumer is created after DataBytes is set and is handed that same list, so
            // it decodes the received payload.
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Notification = (Notification)dataArray.GetWord();
            Active = dataArray.GetBool();
        }

        public Notification Notification { get; }
        public bool Active { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Notification: {Notification}, " +
                $"Active: {Active}";
        }
    }
}
