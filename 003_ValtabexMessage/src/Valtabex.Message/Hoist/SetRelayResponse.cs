/*
 * Represents the reply to a set-relay request: it carries one value byte and is marked
 * TelegramType.Response while reusing the SetRelayRequest message type. One constructor encodes
 * and finalises a reply; the other reads the byte back from received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetRelayResponse : Message
    {
        public SetRelayResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.SetRelayRequest);

            creator.AddByte(value);
            this.Value = value;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        public SetRelayResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;
            // The consumer needs DataBytes to be non-null, so callers must pass a List<byte>.
            var consumer = new DataArrayConsumer(this.DataBytes);

            // The single byte read here is the one the encoding constructor appended.
            this.Value = consumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {this.Value}";
        }

    }
}
