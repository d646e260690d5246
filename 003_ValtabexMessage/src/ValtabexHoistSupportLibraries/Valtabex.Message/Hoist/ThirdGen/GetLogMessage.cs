/*
 * Builds and parses the MESS_GET_LOG request. Its payload is a flag byte followed by a 32-bit
 * index. The building constructor encodes both values and calls CreateMessage, and the parsing
 * constructor reads a byte and then a double word. Replies are expected as GetLogResponse, with 3
 * attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetLogMessage : RequestMessage 
    {
        public GetLogMessage(DestinationAddress destinationAddress, byte flag, uint index) 
        : base(destinationAddress)
        {
            var data = new DataArrayCreator(MessageType.MESS_GET_LOG);
            // The flag is written before the index, giving 1 + 4 payload bytes after the type.
            data.AddByte(flag);
            Flag = flag;
            data.AddDoubleWord(index);
            Index = index;

            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Chains to the three-argument builder, then assigns SourceAddress.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetLogMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag, uint index) 
        :this(destinationAddress,flag,index) {
          SourceAddress = sourceAddress;
        }

        public GetLogMessage(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);            
            // The flag must be consumed first so that GetDoubleWord starts on the index bytes.
            Flag = consumer.GetByte();            
            Index = consumer.GetDoubleWord();
        }

        protected override int DefaultAttempts 
        {
            get { return 3; }
        }

        protected override int DefaultTimeMs 
        {
            get { return 1000; }
        }

        protected override System.Type DefaultResponse 
        {
            get { return typeof(GetLogResponse); }
        }

        public byte Flag { get; private set; }
        public uint Index {get;private set;}

        public override string ToString() {
            return $"{base.ToString()}, Flag: {Flag}, Index: {Index}";
        }
    }
}
