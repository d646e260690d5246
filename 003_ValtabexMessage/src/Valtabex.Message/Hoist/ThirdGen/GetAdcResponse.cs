using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for Get adc responses.
    /// </summary>
    public class GetAdcResponse : Message
    {
        /// <summary>
        /// Constructor used to send a get adc response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="oc">The Oc</param>
        /// <param name="hbridge">The hbridge</param>
        /// <param name="power">The power</param>
        public GetAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort oc, ushort hbridge, ushort power) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_ADC);

            builder.AddWord(oc);
            Oc = oc;
            builder.AddWord(hbridge);
            HBridge = hbridge;
            builder.AddWord(power);
            Power = power;

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a get adc response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public GetAdcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Oc = consumer.GetWord();
            HBridge = consumer.GetWord();
            Power = consumer.GetWord();
        }

        /// <summary>
        /// The Oc
        /// </summary>
        public ushort Oc { get; private set; }
        /// <summary>
        /// The hbridge
        /// </summary>
        public ushort HBridge { get; private set; }
        /// <summary>
        /// The power
        /// </summary>
        public ushort Power { get; private set; }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, Oc: {Oc}, HBridge: {HBridge}, Power: {Power}";
        }
    }
}
