/*
 * Builds or parses the request that carries one relay byte. The building constructor writes the
 * MESS_SET_RELAY type and the byte through DataArrayCreator, keeps the byte in Value, marks the
 * telegram Normal and calls CreateMessage. The parsing constructor takes received payload bytes
 * and reads Value back with DataArrayConsumer. The overrides give 3 attempts, 1000 ms and
 * SetRelayResponse as the expected reply type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetRelayMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetRelayResponse); } }

		/// <summary>
		/// Runs the two-argument constructor first and only then assigns SourceAddress.
		/// </summary>
		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetRelayMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value) : this(destinationAddress, value) { SourceAddress = sourceAddress; }

        public SetRelayMessage(DestinationAddress destinationAddress, byte value) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_RELAY);
            // Value can be any byte from 0 to 255, and no range check is made.
            creator.AddByte(value);
            Value = value;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            // CreateMessage runs last, after DataBytes and TelegramType are set.
            CreateMessage();
        }

        public SetRelayMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // dataBytes must be a List<byte>, because the as cast gives null for any other
            // IEnumerable<byte>, such as a byte array.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads one byte into Value, and this constructor does not call CreateMessage.
            Value = consumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
