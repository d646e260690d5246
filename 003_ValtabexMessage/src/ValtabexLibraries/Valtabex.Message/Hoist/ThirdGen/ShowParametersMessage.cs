/*
 * Builds or parses the request that names a parameter range with two bytes, first then last.
 * Building writes MESS_SHOW_PARAMETERS and both bytes, marks the telegram Normal and calls
 * CreateMessage. Parsing reads them back with GetByte in the same order. ShowParametersResponse is
 * the expected reply type, with 3 attempts and 1000 ms.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ShowParametersMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(ShowParametersResponse); } }

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ShowParametersMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte firstParameter, byte lastParameter) : this(destinationAddress, firstParameter, lastParameter) { SourceAddress = sourceAddress; }

        /// <summary>
        /// No check ties the two bytes together, so firstParameter 10 with lastParameter 5 is built
        /// as given, and each can be 0 to 255.
        /// </summary>
        public ShowParametersMessage(DestinationAddress destinationAddress, byte firstParameter, byte lastParameter) : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SHOW_PARAMETERS);
            creator.AddByte(firstParameter);
            FirstParameter = firstParameter;
            // lastParameter goes second, and the parsing constructor reads FirstParameter before
            // LastParameter.
            creator.AddByte(lastParameter);
            LastParameter = lastParameter;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public ShowParametersMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // dataBytes must be a List<byte>, because the as cast gives null otherwise.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            FirstParameter = consumer.GetByte();
            // Reads the second byte, matching the building order.
            LastParameter = consumer.GetByte();
        }

        public byte FirstParameter { get; private set; }
        public byte LastParameter { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, FirstParameter: {FirstParameter}, LastParameter: {LastParameter}";
        }
    }
}
