/*
 * Builds and parses the MPC request that reports a twin notification change, made of a
 * Notification value and an Active flag. The building constructor writes the notification as a
 * 16-bit word followed by the flag, then calls CreateMessage. The parsing constructor reads a word
 * and then a bool in the same order. TwinNotificationChangeResponse uses the same two fields and
 * the same encoding.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    public class TwinNotificationChangeMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TwinNotificationChangeResponse);

        public TwinNotificationChangeMessage(DestinationAddress destinationAddress,
            Notification Notification,
            bool Active)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_TWIN_NOTIFICATION_CHANGE, TelegramType);

            // The cast to ushort places the notification on the wire as one word, and the parsing
            // constructor casts that word straight back to Notification.
            dataArray.AddWord((ushort)Notification);
            this.Notification = Notification;
            dataArray.AddBool(Active);
            this.Active = Active;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public TwinNotificationChangeMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // A word that matches no named Notification member still becomes an enum value, which
            // ToString prints as a number.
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
