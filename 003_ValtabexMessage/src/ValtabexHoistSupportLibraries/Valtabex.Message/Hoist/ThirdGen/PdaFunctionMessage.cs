/*
 * Builds and parses a MESS_PDA_FUNCTION request that carries a function byte and a parameter byte.
 * It declares defaults of three attempts and 1000 ms, with PdaFunctionResponse as the expected
 * reply type. The building constructor writes function and then parameter through DataArrayCreator
 * and calls CreateMessage. The parsing constructor reads the same two bytes back in the same order
 * with DataArrayConsumer, so the two layouts must change together.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PdaFunctionMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PdaFunctionResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PdaFunctionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte function,
            byte parameter) :
            this(destinationAddress, function, parameter)
        {
            // The chained constructor runs first and has already called CreateMessage, so the
            // source address is assigned only after the message is built.
            SourceAddress = sourceAddress;
        }

        public PdaFunctionMessage(DestinationAddress destinationAddress, byte function, byte parameter) :
            base(destinationAddress)
        {
            // Payload order is the function byte and then the parameter byte; the parsing
            // constructor below relies on this order.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_PDA_FUNCTION);

            dataArrayCreator.AddByte(function);
            Function = function;

            dataArrayCreator.AddByte(parameter);
            Parameter = parameter;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PdaFunctionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // The consumer hands out bytes sequentially, so the first GetByte yields Function and
            // the second yields Parameter.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Function = dataArrayConsumer.GetByte();
            Parameter = dataArrayConsumer.GetByte();
        }

        public byte Function { get; private set; }
        public byte Parameter { get; private set; }

        public override string ToString() => $"{base.ToString()}, Function: {Function}, Parameter: {Parameter}";
    }
}
