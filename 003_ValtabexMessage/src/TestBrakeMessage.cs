/*
 * Defines the brake-test exchange. TestBrakeMessage sends one test-number byte and names
 * TestBrakeResponse, which returns one result byte, as its reply type. Each class has two
 * constructors. A building constructor appends its byte to a DataArrayCreator for the brake-test
 * message type, sets TelegramType and calls CreateMessage. A parsing constructor wraps received
 * bytes and reads the byte back with a DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.ThirdGen
{
    public class TestBrakeMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(TestBrakeResponse);

        /// <summary>
        /// This is filled from the constructor argument when building, or from the first payload
        /// byte when parsing.
        /// </summary>
        public byte TestNumber { get; private set; }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TestBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte testNumber) :
            this(destinationAddress, testNumber)
        {
            // This is assigned after the chained constructor has already built the telegram with
            // CreateMessage.
            SourceAddress = sourceAddress;
        }

        public TestBrakeMessage(DestinationAddress destinationAddress, byte testNumber) :
            base(destinationAddress)
        {
            /* TestNumber */
            var data = new DataArrayCreator(MessageType.MESS_TEST_BRAKE);
            data.AddByte(testNumber);
            this.TestNumber = testNumber;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TestBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // dataBytes must be a List<byte>; the as cast turns any other sequence into null, and
            // that null is what the consumer on the next step receives.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // The payload holds a single field, so one GetByte yields the whole test number; any
            // further bytes are left unread.
            this.TestNumber = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, TestNumber: {TestNumber}";
        }
    }

    public class TestBrakeResponse : Message
    {
        public byte TestResult { get; private set; }

        public TestBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte testResult) :
            base(destinationAddress, sourceAddress)
        {
            /* TestResult */
            var data = new DataArrayCreator(MessageType.MESS_TEST_BRAKE);
            data.AddByte(testResult);
            this.TestResult = testResult;

            DataBytes = data.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TestBrakeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) :
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // This mirrors the single AddByte in the building constructor, so a result of 1 sent
            // there reads back as 1 here.
            this.TestResult = data.GetByte();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, TestResult: {TestResult}";
        }
    }
}
