using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    /// <summary>
    /// Response to the <see cref="ClearScaleConfigurationMessage"/>
    /// </summary>
    public class ClearScaleConfigurationResponse : Message
    {
        public ClearScaleResult Result;

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public ClearScaleConfigurationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            ReceivedPin = consumer.GetDoubleWord();
            Result = (ClearScaleResult)consumer.GetByte();
        }

        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="receivedPin">the pin-code that was received in the corresponding <see cref="ClearScaleConfigurationMessage"/></param>
        /// <param name="result">the result of the clear-scale operation</param>
        public ClearScaleConfigurationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint receivedPin, ClearScaleResult result)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Clearscaleconfigurationresponse);

            ReceivedPin = receivedPin;
            temp.AddDoubleWord(ReceivedPin);
           
            Result = result;
            temp.AddByte((byte)Result);

            DataBytes = temp.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// getter for the received pin
        /// </summary>
        public uint ReceivedPin { get; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Received pin: {ReceivedPin}, Result: {Result}";
        }
    }
}
