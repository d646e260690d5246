/*
 * Defines the request for notification status and its reply. The request carries only its message
 * type, and its overrides ask for three attempts, a 1000 ms time value and
 * GetNotificationStatusResponse as the reply type. The reply holds one buzzer notification
 * followed by exactly five active notifications, each NotificationPublic stored as a word. The
 * field constructor writes them in that order, and the byte constructor reads them back in the
 * same order.
 */
using NotificationPublic = Valtabex.Message.Enums.Sc.NotificationPublic;
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Request
    public partial class GetNotificationStatusMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetNotificationStatusResponse);

        public GetNotificationStatusMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_NOTIFICATION_STATUS, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Passes only the destination to the base and skips CreateMessage, keeping the received
        /// bytes as they arrived.
        /// </summary>
        public GetNotificationStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() ?? "";
        }
    }
    #endregion
    #region Response
    public partial class GetNotificationStatusResponse : Message
    {
        public GetNotificationStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    NotificationPublic ActiveBuzzerNotification, NotificationPublic[] ActiveNotifications) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_NOTIFICATION_STATUS, TelegramType);

            // The buzzer notification is written first, ahead of the array, so the parser reads
            // one word before the five array words.
            data.AddWord((ushort)ActiveBuzzerNotification);
            this.ActiveBuzzerNotification = ActiveBuzzerNotification;
            // Exactly five entries are required; a three-element array throws and reports the
            // expected length 5.
            if (ActiveNotifications.Length != ActiveNotificationsMaxLength)
                throw new ArgumentException("ActiveNotifications has length of " + ActiveNotifications.Length + ", the expected length is " + ActiveNotificationsMaxLength);
            foreach(var val in ActiveNotifications){
                data.AddWord((ushort)val);
            }
            this.ActiveNotifications = ActiveNotifications;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetNotificationStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            ActiveBuzzerNotification = (NotificationPublic)data.GetWord();
            // The five words are read as ushort values and each is cast to NotificationPublic;
            // numbers with no matching member are kept as they are.
            ActiveNotifications = data.GetWordArray(ActiveNotificationsMaxLength).Select(i=>(NotificationPublic)i).ToArray();
        }

        public NotificationPublic ActiveBuzzerNotification { get; }
        /// <summary>
        /// The Description value 5 matches ActiveNotificationsMaxLength.
        /// </summary>
        [Description("5")]
        public NotificationPublic[] ActiveNotifications { get; }
        public override string ToString()
        {
            // The single enum prints by member name through interpolation, and the array entries
            // are joined with commas, also by name.
            return base.ToString() +
                $", ActiveBuzzerNotification: {ActiveBuzzerNotification}, " +
                "ActiveNotifications: " + string.Join(", ", ActiveNotifications);
        }

        #region Constants
        const int ActiveNotificationsMaxLength = 5;
        #endregion

    }
    #endregion
}
