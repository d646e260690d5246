namespace Valtabex.Message.Hoist.Sc
{
    using BuzzerLevel = Valtabex.Message.Enums.Sc.BuzzerLevel;
    using System;
    using System.Collections.Generic;
    using Enums;
    using Enums.Sc;
    using HoistParser;

    /// <summary>
    /// Sends Notification Settings to SC. SC will respond with a <see cref="SetNotificationSettingsResponse"/>. Use <see cref="Message.ExpectedResponse"/>.SendAndAwaitResponse()
    /// </summary>
    public class SetNotificationSettingsMessage : RequestMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetNotificationSettingsMessage" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="BuzzerLevel">Defines the buzzer loudness level</param>
        public SetNotificationSettingsMessage(
            DestinationAddress destinationAddress,
            BuzzerLevel BuzzerLevel)
            : base(destinationAddress)
        {
            // TelegramType is set before the creator is built, because the creator takes it.
            // ScRequest marks this as the request side of SC_MESSAGE_SET_NOTIFICATION_SETTINGS.
            TelegramType = TelegramType.ScRequest;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_NOTIFICATION_SETTINGS, TelegramType);
             // The level goes out as a single byte. An enum value above 255 keeps only its low
             // byte under the default unchecked cast.
             dataArrayCreator.AddByte((byte)BuzzerLevel);
                this.BuzzerLevel = BuzzerLevel;
            // DataBytes is assigned only after the level byte has been added, and CreateMessage is
            // called last so it works on the full payload.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetNotificationSettingsMessage" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 1. [byte 0] Defines the buzzer loudness level</param>
        public SetNotificationSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // The cast to BuzzerLevel does not check the byte. A value with no named member is
                // kept as its number, and ToString prints that number.
                BuzzerLevel = (BuzzerLevel)dataArrayConsumer.GetByte();
        }

        /// <summary>
        /// [byte 0] Defines the buzzer loudness level
        /// </summary>
        public BuzzerLevel BuzzerLevel { get; }

        /// <summary>
        /// Returns the default number of send attempts. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Returns the expected default response time. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns an object of an expected response message. This value is used by default in <see cref="Message.ExpectedResponse"/>,
        /// unless assigned externally.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetNotificationSettingsResponse);

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // An enum prints by member name, or by number when no member matches.
            return base.ToString() + ", "
               + $"BuzzerLevel: {BuzzerLevel}";
        }
    }
}
