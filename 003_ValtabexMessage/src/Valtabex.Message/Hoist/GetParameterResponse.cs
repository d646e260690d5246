/*
 * Builds or parses the answer to a get-parameter request: an address byte, a parameter-set byte
 * and exactly five 32-bit values. The building constructor rejects any other count and encodes the
 * fields under the same GetParameter message type as the request. It marks the telegram as a
 * Response, and that telegram type is what tells the two apart. The parsing constructor reads the
 * three fields back in the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetParameterResponse : Message
    {
        /// <summary>
        /// Fixed count of UInt32 values in the payload. Both the check when building and the read
        /// when parsing use it, so changing it changes the wire format in both directions.
        /// </summary>
        private const int ArraySize = 5;

        public GetParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            Byte address, Byte parameterSet, IReadOnlyList<UInt32> parameters)
            : base(destinationAddress, sourceAddress)
        {
            // A list of 4 or 6 values throws here before any byte is written.
            if (parameters.Count != ArraySize)
            {
                throw new ArgumentException($"Array count is expected to be {ArraySize} but is {parameters.Count}");
            }

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetParameter);

            dataArrayCreator.AddByte(address);
            Address = address;

            dataArrayCreator.AddByte(parameterSet);
            ParameterSet = parameterSet;

            dataArrayCreator.AddDoubleWordArray(parameters);
            Parameters = parameters;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<Byte>;

            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

            Address = dataArrayConsumer.GetByte();
            ParameterSet = dataArrayConsumer.GetByte();
            // Reads exactly ArraySize values after the two leading bytes, regardless of how many
            // bytes were received.
            Parameters = dataArrayConsumer.GetDoubleWordArray(ArraySize) as List<UInt32>;
        }

        public Byte Address
        {
            get;
            private set;
        }

        public Byte ParameterSet
        {
            get;
            private set;
        }

        public IReadOnlyList<UInt32> Parameters
        {
            get;
            private set;
        }

        public override String ToString()
        {
            return
                $"{base.ToString()}, Address: {Address}, ParameterSet: {ParameterSet}, Parameters: {String.Join(",", Parameters)}";
        }
    }
}
