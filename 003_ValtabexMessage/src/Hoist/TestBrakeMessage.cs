/*
 * Requests a brake test identified by one byte, TestNumber. Building writes that byte into a
 * DataArrayCreator tagged MESSAGE_BRK_TEST and sends a Normal telegram through CreateMessage, and
 * parsing reads the byte back with GetByte. TestBrakeResponse uses the same tag with a Response
 * telegram.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TestBrakeMessage : Message
    {
        public byte TestNumber { get; private set; }

        public TestBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte testNumber)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_BRK_TEST);

            // TestNumber is stored before it is appended, so the property and the payload byte
            // always agree.
            TestNumber = testNumber;
            arrayCreator.AddByte(TestNumber);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TestBrakeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // This reads the single byte that AddByte wrote, and any value from 0 to 255 is
            // accepted without a range check.
            TestNumber = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, TestNumber: {1}", base.ToString(), TestNumber);
        }
    }
}
