namespace Valtabex.Message.Hoist.Sc
{
    using BuzzerLevel = Valtabex.Message.Enums.Sc.BuzzerLevel;
    using System.Collections.Generic;
    using Enums;
    using Enums.Sc;
    using HoistParser;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetNotificationSettingsResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetNotificationSettingsResponse" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="BuzzerLevel">Defines the buzzer loudness level</param>
        public SetNotificationSettingsResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            BuzzerLevel BuzzerLevel)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator, which is built with it. ScResponse with the
            // same message type is what separates this from the request.
            TelegramType = TelegramType.ScResponse;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_NOTIFICATION_SETTINGS, TelegramType);
             // One byte, written exactly as the request writes it, so a reply can echo the
             // request's level unchanged.
             dataArrayCreator.AddByte((byte)BuzzerLevel);
                this.BuzzerLevel = BuzzerLevel;
            // CreateMessage is called only after the payload is complete.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetNotificationSettingsResponse" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 1. [byte 0] Defines the buzzer loudness level</param>
        public SetNotificationSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // Any byte is accepted. A value with no named member is kept as its number.
                BuzzerLevel = (BuzzerLevel)dataArrayConsumer.GetByte();
        }

        /// <summary>
        /// [byte 0] Defines the buzzer loudness level
        /// </summary>
        public BuzzerLevel BuzzerLevel { get; }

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
