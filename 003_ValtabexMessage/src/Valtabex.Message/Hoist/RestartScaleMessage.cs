/*
 * Builds or wraps a normal telegram of the restart-scale message type, which has no fields of its
 * own. One constructor creates the data bytes from the type alone and finalizes them with
 * CreateMessage; the other keeps bytes received elsewhere.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class RestartScaleMessage : Message
    {
        public RestartScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.RestartScaleMessage);
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Stores received bytes without calling CreateMessage. Callers should pass a
        /// List&lt;byte&gt;, because the `as` cast gives null for any other sequence type.
        /// </summary>
        public RestartScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
