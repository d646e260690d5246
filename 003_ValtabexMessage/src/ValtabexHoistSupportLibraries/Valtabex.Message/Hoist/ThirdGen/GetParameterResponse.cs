/*
 * Carries the MESS_GET_PARAMETER reply: the echoed address and parameter set bytes, followed by
 * exactly five signed 32-bit values. The building constructor checks the count before encoding
 * anything. The parsing constructor reads the two bytes and then a fixed array of five ints.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetParameterResponse : Message
    {   
        /// <summary>
        /// This fixed count is shared by the building check and the parser, so the payload always
        /// holds 5 × 4 = 20 bytes of values after the two header bytes.
        /// </summary>
        const int ArraySize = 5;  
        public GetParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte address, byte parameterSet, IReadOnlyList<int> parameters) 
        : base(destinationAddress, sourceAddress) {
            // The count is checked before any bytes are written. Passing four values throws an
            // ArgumentException with the text "Array count is expected to be 5 but is 4".
            if(parameters.Count != ArraySize) {
                throw new ArgumentException($"Array count is expected to be {ArraySize} but is {parameters.Count}");
            }
            var data = new DataArrayCreator(MessageType.MESS_GET_PARAMETER);
            data.AddByte(address);
            Address = address;
            data.AddByte(parameterSet);
            ParameterSet = parameterSet;
            data.AddSignedDoubleWordArray(parameters);
            // The caller's list reference is stored as is, not copied.
            Parameters = parameters;
            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }
        
        public GetParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Address = consumer.GetByte();
            ParameterSet = consumer.GetByte();
            // Exactly ArraySize values are read after the address and parameter set bytes.
            Parameters = consumer.GetSignedDoubleWordArray(ArraySize) as List<int>;
        }

        public byte Address {get;private set;}
        public byte ParameterSet {get;private set;}
        public IReadOnlyList<int> Parameters {get;private set;}

        /// <inheritdoc />
        public override string ToString() {
            // string.Join lists the five values separated by commas, for example 1,2,3,4,5.
            return $"{base.ToString()}, Address: {Address}, ParameterSet: {ParameterSet}, Parameters: {string.Join(",",Parameters)}";
        }
    }
}
