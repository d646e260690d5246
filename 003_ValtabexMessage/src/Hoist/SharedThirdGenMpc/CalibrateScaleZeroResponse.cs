namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send calibrate zero response message. </summary>
    public class CalibrateScaleZeroResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleZeroResponse"/> class that uses
        /// the constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="loadG"> The added load used for calibration. </param>
        /// <param name="result"> The result of the calibration. </param>
        public CalibrateScaleZeroResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint loadG,
            CalibrateZeroResult result)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_SCALE_ZERO);
            this.LoadG = loadG;
            arrayCreator.AddDoubleWord(this.LoadG);

            this.Result = result;
            arrayCreator.AddByte((byte)this.Result);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleZeroResponse"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public CalibrateScaleZeroResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.LoadG = arrayConsumer.GetDoubleWord();
            this.Result = (CalibrateZeroResult)arrayConsumer.GetByte();
        }

        /// <summary>
        /// Gets the added load used for calibration.
        /// </summary>
        /// <value> The added load used for calibration. </value>
        public uint LoadG { get; private set; }

        /// <summary>
        /// Gets the result of the calibration.
        /// </summary>
        /// <value> The result of the calibration. </value>
        public CalibrateZeroResult Result { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {this.LoadG}, Result: {this.Result}";
        }
    }
}
