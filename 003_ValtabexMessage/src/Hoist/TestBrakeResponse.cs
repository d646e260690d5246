/*
 * Reports a brake test result as one byte, TestResult, under the same MESSAGE_BRK_TEST tag as the
 * request, with the Response telegram type setting it apart. Building appends the byte and calls
 * CreateMessage, and parsing reads it back with GetByte.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TestBrakeResponse : Message
    {
        public byte TestResult { get; private set; }

        public TestBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte testResult)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_BRK_TEST);

            // Because the property is set first, the appended byte and TestResult cannot differ.
            TestResult = testResult;
            arrayCreator.AddByte(TestResult);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TestBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // The value stays a raw byte with no mapping applied, so every value from 0 to 255
            // passes through unchanged.
            TestResult = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, TestResult: {1}", base.ToString(), TestResult);
        }
    }
}
