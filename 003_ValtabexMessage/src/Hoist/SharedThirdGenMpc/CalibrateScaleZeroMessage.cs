namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System;
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send calibrate zero message. </summary>
    public class CalibrateScaleZeroMessage : RequestMessage
    {
        /// <inheritdoc />
        protected override int DefaultAttempts => 3;

        /// <inheritdoc />
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc />
        protected override Type DefaultResponse => typeof(CalibrateScaleZeroResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleZeroMessage"/> class that uses
        /// the constructor for a normal scale zero calibration request.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="loadG"> The added load used for calibration. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public CalibrateScaleZeroMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint loadG)
            : this(destinationAddress, loadG)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleZeroMessage"/> class that uses
        /// the constructor for a normal scale zero calibration request.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="loadG"> The added load used for calibration. </param>
        public CalibrateScaleZeroMessage(DestinationAddress destinationAddress, uint loadG)
            : base(destinationAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_SCALE_ZERO);

            this.LoadG = loadG;
            arrayCreator.AddDoubleWord(this.LoadG);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleZeroMessage"/> class that uses the constructor
        /// based dataArray.
        /// </summary>
        /// <param name="destinationAddress">Destination address</param>
        /// <param name="sourceAddress">Source address</param>
        /// <param name="dataBytes">Data bytes</param>
        public CalibrateScaleZeroMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.LoadG = arrayConsumer.GetDoubleWord();
        }

        /// <summary>
        /// Gets the added load used for calibration.
        /// </summary>
        /// <value> The added load used for calibration. </value>
        public uint LoadG { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {this.LoadG}";
        }
    }
}
