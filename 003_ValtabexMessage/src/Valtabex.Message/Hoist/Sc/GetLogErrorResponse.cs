/*
 * Carries one error-log entry: its id and time as 32-bit values, a NotificationPublic code sent as
 * a 16-bit word, and Present and Accepted flags. The building constructor encodes them in that
 * order and calls CreateMessage. The parsing constructor decodes them in the same order from
 * received bytes. LogId matches the field of the same name in GetLogErrorMessage.
 */
using NotificationPublic = Valtabex.Message.Enums.Sc.NotificationPublic;
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_LOG_ERROR)]
    [MessageCode(MessageType.SC_MESSAGE_GET_LOG_ERROR)]
    public class GetLogErrorResponse : Message
    {
        public uint LogId { get; }
        public uint LogTime { get; }
        public NotificationPublic Notification { get; }
        public bool Present { get; }
        public bool Accepted { get; }
        /// <summary>
        /// Encoding order is LogId, LogTime, Notification, Present, Accepted. The reader below uses
        /// the same order and widths.
        /// </summary>
        public GetLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LogId, uint LogTime, NotificationPublic Notification, bool Present, bool Accepted)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LOG_ERROR, TelegramType);

            data.AddDoubleWord(LogId);
            this.LogId = LogId;
            data.AddDoubleWord(LogTime);
            this.LogTime = LogTime;
            // Notification is narrowed to 16 bits, so any enum value above 65535 would lose its
            // high bits.
            data.AddWord((ushort)Notification);
            this.Notification = Notification;
            data.AddBool(Present);
            this.Present = Present;
            data.AddBool(Accepted);
            this.Accepted = Accepted;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        public GetLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            LogId = data.GetDoubleWord();
            LogTime = data.GetDoubleWord();
            // The word is cast back to NotificationPublic unchecked, so an unknown code is kept as
            // a number and is not rejected.
            Notification = (NotificationPublic)data.GetWord();
            Present = data.GetBool();
            // The last flag read leaves the consumer past every encoded field.
            Accepted = data.GetBool();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"LogId: {LogId}, " +
                $"LogTime: {LogTime}, " +
                $"Notification: {Notification}, " +
                $"Present: {Present}, " +
                $"Accepted: {Accepted}";
        }
    }
}
