/*
 * Builds or wraps a set-default request telegram that carries no fields beyond its message type.
 * One constructor encodes and finalises a new telegram; the other stores received bytes without
 * reading them.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetDefaultMessage : Message
    {
        public SetDefaultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetDefaultRequest);

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public SetDefaultMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            // Callers must pass a List<byte>, because any other sequence makes DataBytes null.
            this.DataBytes = dataBytes as List<byte>;
        }

    }
}
