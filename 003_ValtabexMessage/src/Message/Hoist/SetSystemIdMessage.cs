/*
 * Carries one unsigned 32-bit system identifier in a normal telegram for MessageType.SetId. The
 * send constructor writes it as a double word and calls CreateMessage. The parse constructor reads
 * one double word back into SystemId.
 */
using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetSystemIdMessage : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetSystemIdMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            uint systemId) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetId);
            // The identifier is the entire payload, written as one double word.
            dataCreator.AddDoubleWord(systemId);
            SystemId = systemId;
            DataBytes = dataCreator.DataBytes;
            // TelegramType is set before CreateMessage, which runs last.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }

        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        public SetSystemIdMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast leaves DataBytes null when dataBytes is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // One double word is read, and any further bytes are left unread.
            SystemId = parser.GetDoubleWord();
        }

        public uint SystemId { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SystemId: {SystemId}";
        }
    }
}
