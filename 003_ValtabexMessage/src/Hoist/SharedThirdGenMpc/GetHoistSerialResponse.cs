/*
 * Carries a hoist serial number of at most 24 characters as the response to GetHoistSerialMessage.
 * The sending constructor checks the length, writes the string after the message type and calls
 * CreateMessage. The parsing constructor reads the string back with the same limit. The class also
 * implements IWifiSingleMessage, and declares no extra members for it.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.WiFi;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetHoistSerialResponse : Message, IWifiSingleMessage
    {
        private const int MaxLength = 24;
        public string SerialNo { get; private set; }

        public GetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo)
            : base(destinationAddress, sourceAddress)
        {
            // A 30-character serial throws ArgumentException, and a null serial throws
            // NullReferenceException from Length.
            if (serialNo.Length > MaxLength)
            {
                throw new ArgumentException($"Hoist Id has length of {serialNo.Length}, the max length is {MaxLength}");
            }
            var da = new DataArrayCreator(MessageType.MESS_GET_HOIST_SERIAL);
            da.AddString(serialNo);
            SerialNo = serialNo;
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHoistSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // Only a List<byte> survives the as cast; any other sequence type leaves DataBytes
            // null for the consumer.
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            SerialNo = dc.GetString(MaxLength);
        }

        public override string ToString()
        {
            return string.Format("{0}, SerialNo: {1}", base.ToString(), SerialNo);
        }
    }
}
