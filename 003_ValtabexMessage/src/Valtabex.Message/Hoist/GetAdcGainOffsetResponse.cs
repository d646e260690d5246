using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetAdcGainOffsetResponse : Message
    {
        /// <summary>
        /// Constructs a new object based on the provided values
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="gain">Get the gain from the ADC </param>
        /// <param name="offset">Get the offset from the ADC </param>
        public GetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gain, uint offset)
          : base(destinationAddress, sourceAddress)
        {
            var temp = new DataArrayCreator(MessageType.Getadcgainoffset);
            Gain = gain;
            Offset = offset;
            temp.AddFloat(gain);
            temp.AddDoubleWord(offset);

            DataBytes = temp.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor designed to create a new message based on incomming data.
        /// </summary>
        /// <param name="destinationAddress">Address of the intended receiver</param>
        /// <param name="sourceAddress">The sender of the message</param>
        /// <param name="dataBytes">the byte array to create the message from.</param>
        public GetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
          : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes);

            Gain = consumer.GetFloat();
            Offset = consumer.GetDoubleWord();
        }


        /// <summary>
        /// getter for the gain value
        /// </summary>
        public float Gain { get; private set; }

        /// <summary>
        /// getter for the offset value
        /// </summary>
        public uint Offset { get; private set; }

        /// <summary>
        /// Overrides the ToString function to provide more human readable output.
        /// </summary>
        /// <returns>a string describing the message</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Gain: {Gain}, Offset: {Offset}";
        }
    }
}
