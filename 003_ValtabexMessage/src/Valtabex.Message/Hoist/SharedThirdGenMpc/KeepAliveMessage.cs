/*
 * Builds a keep-alive request carrying one caller-chosen byte, Value, and ties it to
 * KeepAliveResponse with 3 attempts and 1000 ms. The destination-and-value constructor encodes the
 * byte and finalizes the frame with CreateMessage. The obsolete overload chains to it and then
 * sets SourceAddress. The byte-list constructor reads Value back from received data without
 * calling CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class KeepAliveMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(KeepAliveResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address " +
                  "parameter instead.")]
        public KeepAliveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte value)
            : this(destinationAddress, value)
        {
            SourceAddress = sourceAddress;
        }

        public KeepAliveMessage(DestinationAddress destinationAddress, byte value)
            : base(destinationAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_KEEP_ALIVE);

            // The body is exactly this one byte after the type, so a value of 5 gives a single
            // data byte 5.
            creator.AddByte(value);
            Value = value;

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public KeepAliveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // The one byte is read first, in the same position AddByte used.
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Value = consumer.GetByte();
        }

        public byte Value { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Value: {Value}";
        }
    }
}
