/*
 * Builds the MESS_GET_SERIAL request, which has no fields beyond the message type. Replies are
 * expected as GetSerialResponse, with 3 attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetSerialMessage : RequestMessage 
    {
        public GetSerialMessage(DestinationAddress destinationAddress)
        :base(destinationAddress) {
            // Nothing is added to the creator, so DataBytes holds only what it writes for the
            // type.
            var data = new DataArrayCreator(MessageType.MESS_GET_SERIAL);
            
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Chains to the single-argument builder, then assigns SourceAddress.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) 
        :this(destinationAddress) {
            SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Parsing constructor: it stores the received bytes without decoding, since the request
        /// has no fields.
        /// </summary>
        public GetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes )
        : base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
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
            get { return typeof(GetSerialResponse); }
        }
    
        public override string ToString() {
            return $"{base.ToString()}";
        }
    }
}
