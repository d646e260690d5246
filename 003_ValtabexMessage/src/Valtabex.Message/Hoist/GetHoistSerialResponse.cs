/*
 * Carries the hoist serial number, up to 24 characters, under MessageGetSerial with a Response
 * telegram type, and also implements IWifiSingleMessage. Building checks the length, encodes the
 * string and calls CreateMessage. Parsing reads the string back with GetString, capped by the same
 * MaxLength.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.WiFi;

namespace Valtabex.Message.Hoist
{
    public class GetHoistSerialResponse : Message, IWifiSingleMessage
    {
        /// <summary>
        /// Both the length check and the GetString call use this value, so one change affects both
        /// constructors.
        /// </summary>
        private const int MaxLength = 24;

        public GetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo)
            : base(destinationAddress, sourceAddress)
        {
            // A 24-character serial is accepted, while 25 or more characters throw
            // ArgumentException before the creator is made.
            if (serialNo.Length > MaxLength)
            {
                throw new ArgumentException($"Hoist Id has length of {serialNo.Length}, the max length is {MaxLength}");
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetSerial);

            dataArrayCreator.AddString(serialNo);
            SerialNo = serialNo;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            SerialNo = dataArrayConsumer.GetString(MaxLength);
        }

        public string SerialNo { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SerialNo: {SerialNo}";
        }
    }
}
