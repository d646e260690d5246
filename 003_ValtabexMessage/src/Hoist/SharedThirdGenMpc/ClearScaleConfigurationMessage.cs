namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System;
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send clear scale configuration message. </summary>
    public class ClearScaleConfigurationMessage : RequestMessage
    {
        /// <inheritdoc />
        protected override int DefaultAttempts => 3;

        /// <inheritdoc />
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc />
        protected override Type DefaultResponse => typeof(ClearScaleConfigurationResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearScaleConfigurationMessage"/> class that
        /// uses the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public ClearScaleConfigurationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.UnlockPin = arrayConsumer.GetDoubleWord();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearScaleConfigurationMessage"/> class that
        /// uses the constructor for a normal request to clear the scale configuration.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="unlockPin"> The unlock pin for clearing the configuration. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ClearScaleConfigurationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint unlockPin)
            : this(destinationAddress, unlockPin)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearScaleConfigurationMessage"/> class that
        /// uses the constructor for a normal request to clear the scale configuration.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="unlockPin"> The unlock pin for clearing the configuration. </param>
        public ClearScaleConfigurationMessage(DestinationAddress destinationAddress, uint unlockPin)
            : base(destinationAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_CLEAR_SCALE_CONFIGURATION);

            this.UnlockPin = unlockPin;
            arrayCreator.AddDoubleWord(this.UnlockPin);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Gets the unlock pin for clearing the configuration.
        /// </summary>
        /// <value> The unlock pin for clearing the configuration. </value>
        public uint UnlockPin { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Pin: {this.UnlockPin}";
        }
    }
}
