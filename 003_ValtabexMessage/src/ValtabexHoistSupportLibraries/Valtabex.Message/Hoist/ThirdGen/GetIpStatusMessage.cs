/*
 * Requests IP and connection status with MESS_WIFI_IP_STATUS, using a fixed payload of one byte,
 * 0x80. Replies are expected as GetIpStatusResponse, with 3 attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetIpStatusMessage : RequestMessage 
    {
        /// <summary>
        /// Parsing constructor: it keeps the received bytes as DataBytes without decoding any
        /// field, because the request carries no values of its own.
        /// </summary>
        public GetIpStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes ) 
        : base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// Chains to the single-argument constructor and sets SourceAddress only after the message
        /// has been built.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetIpStatusMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) 
        :this(destinationAddress) {
          SourceAddress = sourceAddress;
        }

        public GetIpStatusMessage(DestinationAddress destinationAddress) 
        : base(destinationAddress)
        {
            var data = new DataArrayCreator(MessageType.MESS_WIFI_IP_STATUS);            
            // The same 0x80 byte leads the response payload built in GetIpStatusResponse.
            data.AddByte(0x80);
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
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
            get { return typeof(GetIpStatusResponse); }
        }

        public override string ToString() {
            return $"{base.ToString()}, MESS_WIFI_IP_STATUS";
        }

    }
}
