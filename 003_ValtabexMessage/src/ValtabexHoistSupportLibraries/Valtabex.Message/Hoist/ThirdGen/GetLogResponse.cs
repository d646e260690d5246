/*
 * Represents the MESS_GET_LOG reply. The building constructor encodes only the message type, with
 * no extra fields. The parsing constructor keeps the received bytes as DataBytes without decoding
 * them, so any log content is available only in raw form.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetLogResponse : Message
    {
        public GetLogResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : 
        base(destinationAddress, sourceAddress) {

            var data = new DataArrayCreator(MessageType.MESS_GET_LOG);
            // No fields are added, so the payload contains only what the creator writes for the
            // type.
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetLogResponse(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            // No consumer is created; callers must interpret DataBytes themselves.
            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString() {
            return $"{base.ToString()}";
        }
    }
}
