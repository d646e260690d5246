using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message object for debug responses.
    /// </summary>
    public class DebugResponse : Message
    {
        /// <summary>
        /// Constructor used to send a extended debug response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        public DebugResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_DEBUG);

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to receive a extended debug response.
        /// </summary>
        /// <param name="destinationAddress">The destination address</param>
        /// <param name="sourceAddress">The source address (hoist ID)</param>
        /// <param name="dataBytes">The data bytes stream to decode</param>
        public DebugResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// Returns the message as a formatted string
        /// </summary>
        /// <returns>A string containing the message data</returns>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
