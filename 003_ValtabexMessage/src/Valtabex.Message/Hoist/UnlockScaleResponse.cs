/*
 * Answers an unlock request with the PIN the receiver saw and an UnlockScaleResult. The payload is
 * a double-word PIN followed by one result byte. One constructor parses this layout; the other
 * builds it and frames it.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class UnlockScaleResponse : Message
    {
        public UnlockScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dac = new DataArrayConsumer(DataBytes);
            ReceivedPin = dac.GetDoubleWord();
            // The result byte is cast straight to the enum, so a byte that matches no named member
            // still becomes a Result value.
            Result = (UnlockScaleResult) dac.GetByte();
        }

        public UnlockScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            uint receivedPin, UnlockScaleResult result) : base(destinationAddress, sourceAddress)
        {
            // Uses the UnlockScale message type, the same one the request uses, but marks the
            // telegram as a Response. The PIN must be written before the result byte to match the
            // parsing order.
            var offlineMessageCreator = new DataArrayCreator(MessageType.UnlockScale);

            ReceivedPin = receivedPin;
            offlineMessageCreator.AddDoubleWord(ReceivedPin);

            Result = result;
            offlineMessageCreator.AddByte((byte) Result);

            DataBytes = offlineMessageCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public uint ReceivedPin { get; }
        public UnlockScaleResult Result { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Received pin: {ReceivedPin}, Result: {Result}";
        }
    }
}
