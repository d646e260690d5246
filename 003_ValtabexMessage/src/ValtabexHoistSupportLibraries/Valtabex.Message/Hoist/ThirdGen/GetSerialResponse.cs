/*
 * Carries the MESS_GET_SERIAL reply as one serial-number string of at most 24 characters. The
 * building constructor rejects longer strings before encoding. The parsing constructor reads a
 * string limited to the same maximum.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetSerialResponse : Message
    {     
        /// <summary>
        /// The same limit governs both building and parsing, so the two constructors stay
        /// symmetric.
        /// </summary>
        const int MaxStringLength = 24;   
        public GetSerialResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo) : 
        base(destinationAddress, sourceAddress) {
            // Length counts UTF-16 chars, so a 25-character serial throws an ArgumentException
            // while 24 is accepted.
            if(serialNo.Length > MaxStringLength) {
                throw new ArgumentException($"Max string length is {MaxStringLength} and the parameter string is {serialNo.Length}");
            }
            var data = new DataArrayCreator(MessageType.MESS_GET_SERIAL);

            data.AddString(serialNo);
            SerialNo = serialNo;

            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetSerialResponse(DestinationAddress destinationAddress , SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // GetString is given MaxStringLength as its limit.
            SerialNo = consumer.GetString(MaxStringLength);
        }

        public string SerialNo { get; private set; }


        public override string ToString() {
            return $"{base.ToString()}, SerialNo: {SerialNo}";
        }
    }
}
