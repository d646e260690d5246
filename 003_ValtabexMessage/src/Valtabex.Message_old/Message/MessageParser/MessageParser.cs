/*
 * Builds typed hoist message objects from raw frame bytes. Each factory method turns the input
 * into a List<byte> and reads the source and destination address bytes at fixed offsets. It then
 * derives the content (StripMessageBytes output, or for system messages one type byte), builds the
 * matching message class and attaches the whole frame as MessageBytes. The methods share only the
 * offset constants and keep no state, so they can be called in any order.
 */
using Valtabex.Message.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.HoistParser
{
    public static partial class MessageParser
    {
        // 3GEN HOIST
        private const int SourceAddressIndex = 2;
        private const int DestinationAddressIndex = 3;
        private const int LengthFieldIndex = 4;
        private const int MessageTypeIndex = 5;

        /// <summary>
        /// This shares offset 4 with LengthFieldIndex: in system frames, that byte is read as the
        /// system message type.
        /// </summary>
        private const int SystemMessageTypeIndex = 4;

        public static Hoist.Message CreateDebugMessage(IEnumerable<byte> messageBytes)
        {
            // If the caller passes a List<byte>, that same instance is reused and stored in
            // MessageBytes, so later changes by the caller show through. Other sequences are
            // copied once. Frames shorter than four bytes make the indexers below throw
            // ArgumentOutOfRangeException.
            var list = messageBytes as List<byte> ?? messageBytes.ToList();

            // Enum casts do not check that the byte is a defined member. For example, byte 0x7F
            // becomes (SourceAddress)127 even if no name has that value.
            var sourceAddress = (SourceAddress)list[SourceAddressIndex];
            var destAddress = (DestinationAddress)list[DestinationAddressIndex];

            var strippedMessageBytes = StripMessageBytes(list);

            var msg = new Hoist.ThirdGen.DebugStringMessage(destAddress, sourceAddress, strippedMessageBytes)
            {
                MessageBytes = list
            };
            return msg;
        }


        public static Hoist.Message CreateSystemMessage(IEnumerable<byte> messageBytes)
        {
            var list = messageBytes as List<byte> ?? messageBytes.ToList();
            var sourceAddress = (SourceAddress)list[SourceAddressIndex];

            var destAddress = (byte)list[DestinationAddressIndex];

            // Index 4 means this method needs at least five bytes. Nothing is stripped here,
            // because the type byte is the only content passed to the constructor.
            var systemMessageType = (byte)list[SystemMessageTypeIndex];

            var message = new Hoist.ThirdGen.SystemMessage((DestinationAddress)destAddress, sourceAddress, systemMessageType)
            {
                MessageBytes = list
            };
            return message;
        }


        public static Hoist.Message CreateStatusMessage(IEnumerable<byte> messageBytes)
        {
            var list = messageBytes as List<byte> ?? messageBytes.ToList();

            var sourceAddress = (SourceAddress)list[SourceAddressIndex];
            var destAddress = (DestinationAddress)list[DestinationAddressIndex];

            // This follows the same layout as the debug frame, with addresses at 2 and 3 and
            // content from StripMessageBytes. Only the constructed type differs.
            var strippedMessageBytes = StripMessageBytes(list);

            var msg = new Hoist.ThirdGen.StatusTelegramMessage(destAddress, sourceAddress, strippedMessageBytes)
            {
                MessageBytes = list
            };
            return msg;
        }

        public static Hoist.Message CreateWriteProgramResponseMessage(IEnumerable<byte> messageBytes)
        {
            var list = messageBytes as List<byte> ?? messageBytes.ToList();

            var sourceAddress = (SourceAddress)list[SourceAddressIndex];
            var destAddress = (DestinationAddress)list[DestinationAddressIndex];

            var strippedMessageBytes = StripMessageBytes(list);

            var msg = new Hoist.SharedThirdGenMpcSc.WriteProgramResponse(destAddress, sourceAddress, strippedMessageBytes)
            {
                MessageBytes = list
            };
            return msg;
        }

        public static Hoist.Message CreateWriteProgramMessage(IEnumerable<byte> messageBytes)
        {
            var list = messageBytes as List<byte> ?? messageBytes.ToList();

            var sourceAddress = (SourceAddress)list[SourceAddressIndex];
            var destAddress = (DestinationAddress)list[DestinationAddressIndex];

            var strippedMessageBytes = StripMessageBytes(list);

            // The stripped bytes go to the constructor while MessageBytes keeps the full frame, so
            // both forms are available on the result.
            var msg = new Hoist.SharedThirdGenMpcSc.WriteProgramMessage(destAddress, sourceAddress, strippedMessageBytes)
            {
                MessageBytes = list
            };
            return msg;
        }
    }
}
