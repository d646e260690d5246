/*
 * Represents the response that carries one service event: a timestamp, an address byte, a type
 * byte and a payload of exactly 10 bytes. The building constructor writes these in that order
 * through DataArrayCreator and then calls CreateMessage. The parsing constructor reads them back
 * in the same order through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ReadServiceEventResponse : Message
    {
        /// <summary>
        /// This is the exact payload size, not just an upper bound: one constructor rejects any
        /// other count and the other reads exactly 10 bytes.
        /// </summary>
        private const int MaxLength = 10;

        public ReadServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint timestamp, byte address, byte type, IReadOnlyList<byte> payload)
            : base(destinationAddress, sourceAddress)
        {
            if (payload.Count != MaxLength)
                throw new ArgumentException($"The length of the payload array is {MaxLength} and the array is {payload.Count}");

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_READ_SERVICE_EVENT);
            // The order written here is timestamp by AddDoubleWord, then address, type and
            // payload, and the parsing constructor reads them in this same order.
            creator.AddDoubleWord(timestamp);
            Timestamp = timestamp;

            creator.AddByte(address);
            Address = address;

            creator.AddByte(type);
            Type = type;

            creator.AddByteArray(payload);
            Payload = payload;

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }


        public ReadServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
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
            return $"{base.ToString()}, Timestamp: {Timestamp}, Type: {Type}, Address: {Address}, Payload: {Payload}";
        }
    }
}
