/*
 * Represents a tare scale request with no fields. Building tags an empty DataArrayCreator with
 * MESSAGE_MESS_TARE_SCALE and sends it as a Normal telegram through CreateMessage, while parsing
 * only keeps the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TareScaleMessage : Message
    {
        public TareScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TARE_SCALE);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TareScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            // No fields are decoded here, and CreateMessage is not called on this path.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // The null-coalescing guard turns a null base string into an empty one, matching what
            // string.Format yields in TareResponse.
            return base.ToString() ?? string.Empty;
        }
    }
}
