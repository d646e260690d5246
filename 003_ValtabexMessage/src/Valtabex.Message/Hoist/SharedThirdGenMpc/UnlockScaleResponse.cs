/*
 * Represents the reply to an unlock-scale request: the pin the receiver got, as a 32-bit double
 * word, followed by an UnlockScaleResult byte. Decoding and encoding handle these two fields in
 * the same order. The building constructor finishes by marking a Response telegram and calling
 * CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class UnlockScaleResponse : Message
    {
        public UnlockScaleResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // The double word comes before the result byte; the consumer reads in sequence, so
            // reading the byte first would shift both fields.
            ReceivedPin = consumer.GetDoubleWord();
            Result = (UnlockScaleResult)consumer.GetByte();
        }


        public UnlockScaleResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            uint receivedPin, UnlockScaleResult result) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_UNLOCK_SCALE);

            ReceivedPin = receivedPin;

            creator.AddDoubleWord(ReceivedPin);

            Result = result;

            creator.AddByte((byte) Result);

            DataBytes = creator.DataBytes;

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
