/*
 * Represents a PDA function telegram carrying a function byte and a parameter byte. The sending
 * constructor writes both under MessageType.PdaFunction and calls CreateMessage; the receiving
 * constructor reads them back in the same order. The reply, PdaFunctionResponse, reuses the same
 * message type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class PdaFunctionMessage : Message
    {
        public PdaFunctionMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            byte function,
            byte parameter) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.PdaFunction);

            // Function is written first and Parameter second, and the reads below depend on that
            // order.
            creator.AddByte(function);
            Function = function;
            creator.AddByte(parameter);
            Parameter = parameter;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public PdaFunctionMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            // Both fields are single bytes, so swapping these reads would only exchange the two
            // values.
            Function = consumer.GetByte();
            Parameter = consumer.GetByte();
        }


        /// <summary>
        /// The PDA function
        /// </summary>
        public byte Function { get; private set; }


        /// <summary>
        /// The parameter
        /// </summary>
        public byte Parameter { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()}, Function: {Function}, Parameter: {Parameter}";
        }
    }
}
