/*
 * Represents a log seek telegram that carries one double word index. The sending constructor
 * writes it under MessageType.LogSeek and calls CreateMessage, and the receiving constructor reads
 * that single value back from the given bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class LogSeekMessage : Message
    {
        public LogSeekMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint index) : base(destinationAddress, sourceAddress)
        {
            // The request and its reply in LogSeekResponse both use MessageType.LogSeek; only
            // TelegramType tells them apart.
            DataArrayCreator creator = new DataArrayCreator(MessageType.LogSeek);

            creator.AddDoubleWord(index);
            Index = index;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public LogSeekMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            // The index is the only field, so it is read from the start of the payload.
            Index = consumer.GetDoubleWord();
        }


        /// <summary>
        /// The index of the logged item
        /// </summary>
        public uint Index { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, " +
                   $"Index: {Index}";
        }
    }
}
