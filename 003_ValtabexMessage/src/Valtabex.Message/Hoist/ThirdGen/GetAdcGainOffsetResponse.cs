using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Get adc gain offset responses.
    /// </summary>
    public class GetAdcGainOffsetResponse : Message
    {
        /// <summary>
        /// Constructor used to send a get adc gain offset response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="gain">The gain</param>
        /// <param name="offset">The offset</param>
        public GetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, float gain, uint offset) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_ADC_GAIN_OFFSET);

            builder.AddFloat(gain);
            Gain = gain;
            builder.AddDoubleWord(offset);
            Offset = offset;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a get adc gain offset response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public GetAdcGainOffsetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Gain = consumer.GetFloat();
            Offset = consumer.GetDoubleWord();
        }

        /// <summary>
        /// The gain
        /// </summary>
        public float Gain { get; private set; }
        /// <summary>
        /// The offset
        /// </summary>
        public uint Offset { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Gain: {Gain}, Offset: {Offset}";
        }
    }
}
