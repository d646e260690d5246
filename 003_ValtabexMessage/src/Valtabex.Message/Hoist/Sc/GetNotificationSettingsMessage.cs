/*
 * Defines the request for notification settings and its reply. The request carries only its
 * message type. Its overrides give three attempts, a 1000 ms time value, and
 * GetNotificationSettingsResponse as the reply type expected by RequestMessage. The reply carries
 * one BuzzerLevel, which is written as a single byte and cast back when parsed.
 */
using BuzzerLevel = Valtabex.Message.Enums.Sc.BuzzerLevel;
#pragma warning disable CS1591

using System;
using System.Collections.Generic;

using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.Exceptions;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    #region Request
    public partial class GetNotificationSettingsMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetNotificationSettingsResponse);

        public GetNotificationSettingsMessage(DestinationAddress destinationAddress) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_NOTIFICATION_SETTINGS, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// This parsing constructor passes only the destination to the base, leaves sourceAddress
        /// unused and does not call CreateMessage; it keeps the received bytes without reading any
        /// fields.
        /// </summary>
        public GetNotificationSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
           base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // The ?? turns a null from the base into an empty string.
            return base.ToString() ?? "";
        }
    }
    #endregion
    #region Response
    public partial class GetNotificationSettingsResponse : Message
    {
        public GetNotificationSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
                    BuzzerLevel BuzzerLevel) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;

            var data = new DataArrayCreator(MessageType.SC_MESSAGE_GET_NOTIFICATION_SETTINGS, TelegramType);

            // The cast to byte keeps only the low eight bits of the enum value for the payload.
            data.AddByte((byte)BuzzerLevel);
            this.BuzzerLevel = BuzzerLevel;


            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public GetNotificationSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);
            // Casting the byte back to BuzzerLevel does not check it against the defined members,
            // so an unknown value is kept as its number.
            BuzzerLevel = (BuzzerLevel)data.GetByte();
        }

        public BuzzerLevel BuzzerLevel { get; }
        public override string ToString()
        {
            return base.ToString() +
                $", BuzzerLevel: {BuzzerLevel}";
        }
    }
    #endregion
}
