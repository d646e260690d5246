/*
 * Builds and parses the MESS_GET_FLASH_CRC request, whose payload is a 32-bit address followed by
 * a 32-bit length. The building constructor encodes both values and calls CreateMessage. The
 * parsing constructor reads two double words back in the same order. Replies are expected as
 * GetFlashCrcResponse, with 3 attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetFlashCrcMessage : RequestMessage
    {   
        public GetFlashCrcMessage(DestinationAddress destinationAddress, uint addr, uint length) : 
        base(destinationAddress) {
            // The properties are set before being added so that the stored values and the encoded
            // bytes come from the same source.
            var data = new DataArrayCreator(MessageType.MESS_GET_FLASH_CRC);
            Addr = addr;
            data.AddDoubleWord(Addr);
            Length = length;
            data.AddDoubleWord(Length);

            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Delegates to the three-argument constructor, then assigns SourceAddress afterwards.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetFlashCrcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint addr, uint length) 
        : this(destinationAddress,addr,length) {
            SourceAddress = sourceAddress;
        }

        public GetFlashCrcMessage(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
        base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // The address comes before the length here as in the encoder; for example, Addr 0x1000
            // and Length 256 are read in exactly that order.
            Addr = consumer.GetDoubleWord();
            Length = consumer.GetDoubleWord();            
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
            get { return typeof(GetFlashCrcResponse); }
        }

        public uint Addr { get;private set; }
        public uint Length { get;private set; }

        public override string ToString() {
            return $"{base.ToString()}, Addr: {Addr}, Length: {Length}";
        }
    }
}
