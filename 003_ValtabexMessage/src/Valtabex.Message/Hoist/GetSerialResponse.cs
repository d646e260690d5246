/*
 * Builds or parses the reply carrying a serial-number string of at most 24 characters. Building
 * checks the length, writes the string after the GetSerial message type with AddString, and marks
 * the telegram as a Response. Parsing reads a string back with GetString under the same
 * 24-character limit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetSerialResponse : Message
    {
        /// <summary>
        /// This limit is shared by building and parsing: a 24-character serial is accepted, while a
        /// 25-character one throws.
        /// </summary>
        private const int MaxStringLength = 24;

        public GetSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            String serialNo)
            : base(destinationAddress, sourceAddress)
        {
            // A null serialNo fails here with a NullReferenceException rather than the
            // ArgumentException below.
            if (serialNo.Length > MaxStringLength)
            {
                throw new ArgumentException($"Max string length is {MaxStringLength} and the parameter string is {serialNo.Length}");
            }

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.GetSerial);

            dataArrayCreator.AddString(serialNo);
            SerialNo = serialNo;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public GetSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<Byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<Byte>;

            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // The same constant bounds the read, so a longer limit on one side would have to be
            // matched on the other.
            SerialNo = dataArrayConsumer.GetString(MaxStringLength);
        }

        public String SerialNo
        {
            get;
            private set;
        }

        public override String ToString()
        {
            return $"{base.ToString()}, SerialNo: {SerialNo}";
        }
    }
}
