namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send clear scale configuration response message. </summary>
    public class ClearScaleConfigurationResponse : Message
    {
        /// <summary> The result of the configuration clearing. </summary>
        public ClearScaleResult Result;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearScaleConfigurationResponse"/> class that
        /// uses the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public ClearScaleConfigurationResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.ReceivedPin = arrayConsumer.GetDoubleWord();

            this.Result = (ClearScaleResult)arrayConsumer.GetByte();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearScaleConfigurationResponse"/> class that
        /// uses the constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="receivedPin"> The unlock pin received from the request. </param>
        /// <param name="result"> The result of the configuration clearing. </param>
        public ClearScaleConfigurationResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint receivedPin,
            ClearScaleResult result)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_CLEAR_SCALE_CONFIGURATION);
            this.ReceivedPin = receivedPin;
            arrayCreator.AddDoubleWord(this.ReceivedPin);

            this.Result = result;
            arrayCreator.AddByte((byte)this.Result);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Gets the unlock pin received from the request.
        /// </summary>
        /// <value> The unlock pin received from the request. </value>
        public uint ReceivedPin { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, Received pin: {this.ReceivedPin}, Result: {this.Result}";
        }
    }
}
