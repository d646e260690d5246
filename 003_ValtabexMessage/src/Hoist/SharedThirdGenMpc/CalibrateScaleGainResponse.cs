namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send calibrate gain response message. </summary>
    public class CalibrateScaleGainResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleGainResponse"/> class that uses
        /// the constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="loadG"> The added load used for calibration. </param>
        /// <param name="result"> The result of the calibration. </param>
        /// <param name="gainGPerCountGPerCount"> The calculated gain in g per count. </param>
        /// <param name="zeroOffsetGG"> The calculated zero offset in g. </param>
        public CalibrateScaleGainResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint loadG,
            CalibrateGainResult result,
            float gainGPerCountGPerCount,
            int zeroOffsetGG)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_CALIBRATE_SCALE_GAIN);
            this.LoadG = loadG;
            arrayCreator.AddDoubleWord(this.LoadG);

            this.Result = result;
            arrayCreator.AddByte((byte)this.Result);

            this.CalculatedGainGPerCount = gainGPerCountGPerCount;
            arrayCreator.AddFloat(this.CalculatedGainGPerCount);

            this.CalculatedZeroOffsetG = zeroOffsetGG;
            arrayCreator.AddSignedDoubleWord(this.CalculatedZeroOffsetG);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateScaleGainResponse"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public CalibrateScaleGainResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.LoadG = arrayConsumer.GetDoubleWord();
            this.Result = (CalibrateGainResult)arrayConsumer.GetByte();
            this.CalculatedGainGPerCount = arrayConsumer.GetFloat();
            this.CalculatedZeroOffsetG = arrayConsumer.GetSignedDoubleWord();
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
        public CalibrateGainResult Result { get; }

        /// <summary>
        /// Gets the calculated gain in g per count.
        /// </summary>
        /// <value> The calculated gain in g per count. </value>
        public float CalculatedGainGPerCount { get; }

        /// <summary>
        /// Gets the calculated zero offset in g.
        /// </summary>
        /// <value> The calculated zero offset in g. </value>
        public int CalculatedZeroOffsetG { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Load(g): {this.LoadG}, Result: {this.Result}, Calculated gain[g/count]: {this.CalculatedGainGPerCount}, Calculated zero offset: {this.CalculatedZeroOffsetG}";
        }
    }
}
