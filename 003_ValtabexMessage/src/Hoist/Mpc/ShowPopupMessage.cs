/*
 * Builds and parses the MPC request that shows a popup, carrying a NotificationPublic value and a
 * NotificationSource value. The building constructor writes the notification as a 16-bit word and
 * the origin as a byte, then calls CreateMessage. The parsing constructor reads a word and a byte
 * in that order and casts them back to the two enums.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;
    using System;
    using System.Collections.Generic;

    public class ShowPopupMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(ShowPopupResponse);

        public ShowPopupMessage(DestinationAddress destinationAddress,
            NotificationPublic Notification,
            NotificationSource Origin)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SHOW_POPUP, TelegramType);

            // The word comes first and the byte second, and DataArrayConsumer reads them in the
            // same order. Swapping these lines here would need the same swap in the parsing
            // constructor.
            dataArray.AddWord((ushort)Notification);
            this.Notification = Notification;
            dataArray.AddByte((byte)Origin);
            this.Origin = Origin;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public ShowPopupMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Notification = (NotificationPublic)dataArray.GetWord();
            // As with any enum cast, a byte with no named NotificationSource member still yields a
            // value, which ToString shows as its number.
            Origin = (NotificationSource)dataArray.GetByte();
        }

        public NotificationPublic Notification { get; }
        public NotificationSource Origin { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Notification: {Notification}, " +
                $"Origin: {Origin}";
        }
    }
}
