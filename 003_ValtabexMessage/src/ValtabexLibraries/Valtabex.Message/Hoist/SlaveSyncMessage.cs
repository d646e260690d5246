/*
 * Builds or parses the sync telegram, whose NormalSyncMessage payload holds one byte, CalState.
 * The building constructor appends that byte, sets DataBytes and TelegramType, then calls
 * CreateMessage. The parsing constructor keeps the received bytes and reads CalState back with a
 * DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SlaveSyncMessage : Message
    {
        public SlaveSyncMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte calState)
            : base(destinationAddress, sourceAddress)
        {
            var dc = new DataArrayCreator(MessageType.NormalSyncMessage);
            dc.AddByte(calState);
            CalState = calState;
            DataBytes = dc.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SlaveSyncMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes);

            // Only one byte is read, and any further bytes in the received data are left unread.
            CalState = dc.GetByte();
        }

        public byte CalState { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, CalState: {1}", base.ToString(), CalState);
        }
    }
}
