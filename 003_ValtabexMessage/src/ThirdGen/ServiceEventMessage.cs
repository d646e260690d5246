/*
 * Builds and parses a MESS_SERVICE_EVENT request carrying a double-word timestamp, an address
 * byte, a type byte and a fixed payload of MaxLength bytes, with ServiceEventResponse as the
 * expected reply. The value constructor checks the payload length, writes the fields in that order
 * and calls CreateMessage. The byte constructor reads them back in the same order and takes
 * exactly MaxLength bytes for the payload.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceEventMessage : RequestMessage
    {
        /// <summary>
        /// This is an exact payload size, not an upper bound: building requires exactly this many
        /// bytes and parsing reads exactly this many.
        /// </summary>
        private const int MaxLength = 10;

        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(ServiceEventResponse);

        /// <summary>
        /// Builds the same telegram as the five-argument constructor, then assigns SourceAddress.
        /// </summary>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ServiceEventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint timestamp, byte address, byte type, IReadOnlyList<byte> payload)
            : this(destinationAddress, timestamp, address, type, payload)
        {
            SourceAddress = sourceAddress;
        }

        public ServiceEventMessage(DestinationAddress destinationAddress, uint timestamp, byte address, byte type, IReadOnlyList<byte> payload)
            : base(destinationAddress)
        {
            // A payload of 9 or 11 bytes throws ArgumentException before anything is written; a
            // null payload throws NullReferenceException when Count is read.
            if (payload.Count != MaxLength)
                throw new ArgumentException($"The length of the payload array is {MaxLength} and the array is {payload.Count}");

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SERVICE_EVENT);
            creator.AddDoubleWord(timestamp);
            Timestamp = timestamp;

            creator.AddByte(address);
            Address = address;

            creator.AddByte(type);
            Type = type;

            creator.AddByteArray(payload);
            // Payload holds a reference to the caller's list rather than a copy.
            Payload = payload;

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ServiceEventMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            Timestamp = consumer.GetDoubleWord();
            Address = consumer.GetByte();
            Type = consumer.GetByte();
            Payload = consumer.GetByteArray(MaxLength);
        }

        public uint Timestamp { get; private set; }
        public byte Address { get; private set; }
        public byte Type { get; private set; }
        public IEnumerable<byte> Payload { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, Timestamp: {Timestamp}, Address: {Address}, Type: {Type}, Payload: {Payload}";
        }
    }
}
