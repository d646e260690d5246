/*
 * Wraps telegrams whose payload is not decoded into fields. UnknownMessage and UnknownResponse
 * both keep the received byte list, set a Normal telegram type and skip CreateMessage. The request
 * still declares 3 attempts, 1000 ms and UnknownResponse as its default reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class UnknownMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(UnknownResponse);

        public UnknownMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The bytes are kept as given, and a sequence that is not a List<byte> becomes null.
            DataBytes = dataBytes as List<byte>;
        }
    }

    public class UnknownResponse : Message
    {
        public UnknownResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }


}
