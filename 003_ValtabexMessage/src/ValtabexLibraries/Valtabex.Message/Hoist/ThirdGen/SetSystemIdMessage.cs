/*
 * Builds or parses the request that carries one 32-bit system id. Building writes
 * MESS_SET_SYSTEM_ID and the id with AddDoubleWord, keeps it in SystemId, marks the telegram
 * Normal and calls CreateMessage. Parsing reads the id back with GetDoubleWord.
 * SetSystemIdResponse is the expected reply type, and its payload adds a module id after the
 * system id.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetSystemIdMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetSystemIdResponse); } }

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetSystemIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint systemId) : this(destinationAddress, systemId) { SourceAddress = sourceAddress; }

        public SetSystemIdMessage(DestinationAddress destinationAddress, uint systemId) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SYSTEM_ID);
            // Any uint from 0 to 4294967295 is accepted as is.
            creator.AddDoubleWord(systemId);
            SystemId = systemId;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetSystemIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // Received bytes must be a List<byte> for the as cast to keep them.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads one double word, the same width the building path writes.
            SystemId = consumer.GetDoubleWord();
        }

        public uint SystemId { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SystemId: {SystemId}";
        }
    }
}
