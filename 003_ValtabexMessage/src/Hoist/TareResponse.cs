/*
 * Represents the reply to a tare request. It is a Response telegram with no fields, and its
 * payload is whatever a DataArrayCreator tagged MESSAGE_MESS_TARE yields when nothing is added.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TareResponse : Message
    {
        public TareResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TARE);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TareResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // Parsing keeps the received bytes as they are, because there are no fields to decode.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            // Formatting with a single placeholder returns the base text unchanged, and a null
            // base string becomes an empty string.
            return string.Format("{0}", base.ToString());
        }
    }
}
