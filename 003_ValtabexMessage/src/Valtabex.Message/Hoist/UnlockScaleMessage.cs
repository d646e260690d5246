/*
 * Carries a 32-bit unlock PIN in a normal telegram. One constructor parses the PIN from received
 * data bytes; the other encodes a given PIN and frames it for sending.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class UnlockScaleMessage : Message
    {
        public UnlockScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dac = new DataArrayConsumer(DataBytes);
            // The PIN is read as one double word, the same width the building constructor writes
            // with AddDoubleWord, so both directions agree on the layout.
            UnlockPin = dac.GetDoubleWord();
        }

        public UnlockScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint unlockPin) :
            base(destinationAddress, sourceAddress)
        {
            var offlineMessageCreator = new DataArrayCreator(MessageType.UnlockScale);

            UnlockPin = unlockPin;
            offlineMessageCreator.AddDoubleWord(UnlockPin);

            DataBytes = offlineMessageCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            // Only this building path calls CreateMessage, after the payload and telegram type are
            // in place; the parsing constructor does not.
            CreateMessage();
        }

        public uint UnlockPin { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} Pin: {UnlockPin}";
        }
    }
}
