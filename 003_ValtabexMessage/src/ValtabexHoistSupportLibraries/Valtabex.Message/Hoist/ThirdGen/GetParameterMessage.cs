/*
 * Builds and parses the MESS_GET_PARAMETER request. Its payload is two bytes: an address and then
 * a parameter set. The building constructor encodes both and calls CreateMessage. The parsing
 * constructor reads them back as two bytes in the same order. Replies are expected as
 * GetParameterResponse, with 3 attempts and a DefaultTimeMs of 1000.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetParameterMessage : RequestMessage
    {   
        public GetParameterMessage(DestinationAddress destinationAddress, byte address, byte parameterSet) : 
        base(destinationAddress) {
            var data = new DataArrayCreator(MessageType.MESS_GET_PARAMETER);
            // The address byte comes first and the parameter set second; GetParameterResponse
            // echoes both in the same order.
            data.AddByte(address);
            Address = address;
            data.AddByte(parameterSet);
            ParameterSet = parameterSet;

            TelegramType = TelegramType.Normal;
            DataBytes = data.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Chains to the three-argument builder, then assigns SourceAddress.
        /// </summary>
        [System.Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.", false)]
        public GetParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte address, byte parameterSet) 
        :this(destinationAddress,address,parameterSet) {
            SourceAddress = sourceAddress;
        }
        
        public GetParameterMessage(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
        base(destinationAddress) {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads the two bytes in write order; swapping them would exchange Address and
            // ParameterSet.
            Address = consumer.GetByte();
            ParameterSet = consumer.GetByte();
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
            get { return typeof(GetParameterResponse); }
        }

        public byte Address { get; private set; }
        public byte ParameterSet { get; private set; }

        public override string ToString() {
            return $"{base.ToString()}, Address: {Address}, ParameterSet: {ParameterSet}";
        }
}
}
