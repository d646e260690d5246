/*
 * Builds and parses a response carrying a timestamp, an address byte, a type byte and a fixed
 * ten-byte payload. One constructor encodes the given values through a DataArrayCreator and then
 * calls CreateMessage. The other decodes received data bytes with a DataArrayConsumer in the same
 * field order and does not call CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist
{
    public class ReadServiceEventResponse : Message
    {
        /// <summary>
        /// Exact payload size, used both by the length check and by the decoder when it reads the
        /// payload.
        /// </summary>
        private const int MaxLength = 10;

        public ReadServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint timestamp, byte address, byte type, IReadOnlyList<byte> payload)
            : base(destinationAddress, sourceAddress)
        {
            // A payload of 9 or 11 bytes throws before anything is encoded; only exactly 10
            // passes.
            if (payload.Count != MaxLength)
            {
                throw new ArgumentException($"The length of the payload array is {MaxLength} and the array is {payload.Count}");
            }
            // Fields are appended in wire order, and the parsing constructor reads them back in
            // this same order, so the two must change together.
            var dac = new HoistParser.DataArrayCreator(MessageType.ReadServiceEventResponse);
            dac.AddDoubleWord(timestamp);
            Timestamp = timestamp;
            dac.AddByte(address);
            Address = address;
            dac.AddByte(type);
            Type = type;
            dac.AddByteArray(payload);
            Payload = payload;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public ReadServiceEventResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dac = new HoistParser.DataArrayConsumer(DataBytes);
            Timestamp = dac.GetDoubleWord();
            Address = dac.GetByte();
            Type = dac.GetByte();
            Payload = dac.GetByteArray(MaxLength);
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
