/*
 * Represents the payload-free reply to SetPositionMessage, built with the request's
 * SetPositionRequest type and told apart by TelegramType.Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetPositionResponse : Message
    {
        public SetPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetPositionRequest);

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Response;
            // Finalises only after DataBytes and TelegramType are set; the byte-based constructor
            // never calls CreateMessage.
            this.CreateMessage();
        }


        public SetPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            // Bytes are kept unparsed because the reply has no fields to read.
            this.DataBytes = dataBytes as List<byte>;
        }
    }
}
