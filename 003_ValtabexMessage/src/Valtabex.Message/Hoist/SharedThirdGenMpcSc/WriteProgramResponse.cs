/*
 * Reply holding a single WriteProgramResult byte, under its own WriteProgramResponse telegram type
 * rather than an SC one. The enum constructor casts the result to a byte and chains to the byte
 * constructor. That constructor builds a two-byte payload by hand instead of using
 * DataArrayCreator. The receiving constructor reads the result byte back through
 * DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpcSc
{
    public class WriteProgramResponse : Message
    {
        private const int LengthPosition = 0;
        private const int Length = 1;

        /// <summary>
        /// Chains to the byte constructor, so both paths build an identical payload.
        /// </summary>
        public WriteProgramResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WriteProgramResult result) : this(destinationAddress, sourceAddress, (byte) result) { }

        public WriteProgramResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte result) : base(destinationAddress, sourceAddress)
        {
            Result = (WriteProgramResult) result;
            TelegramType = TelegramType.WriteProgramResponse;
            // The payload is the length 1 followed by the result; for example, result 2 gives {1,
            // 2}.
            DataBytes = new List<byte>{Length, result};
            CreateMessage();
        }

        public WriteProgramResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.WriteProgramResponse;
            DataBytes = dataBytes as List<byte>;

            // Unlike the SC messages, the consumer here is given Length instead of a telegram
            // type.
            var parser = new DataArrayConsumer(DataBytes, Length);
            // Any byte is cast to the enum, including values the enum does not name.
            Result = (WriteProgramResult) parser.GetByte();
        }


        public WriteProgramResult Result { get; }
    }
}
