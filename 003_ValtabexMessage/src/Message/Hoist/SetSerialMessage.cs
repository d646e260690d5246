/*
 * Builds and parses a hoist message that carries a serial number string of at most 24 characters.
 * The sending constructor checks the length, encodes the string into data bytes with the SetSerial
 * message type, and then calls CreateMessage. The parsing constructor reads the string back from
 * received data bytes. Both constructors mark the telegram as Normal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetSerialMessage : Message
    {
        private const int MaxStringLength = 24;

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetSerialMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            string serialNo) : base(destinationAddress, sourceAddress)
        {
            // Longer strings are rejected before any bytes are built, and a null serialNo throws
            // NullReferenceException here.
            if (serialNo.Length > MaxStringLength)
                throw new ArgumentException("Max string length is " + MaxStringLength + " and the parameter string is " + serialNo.Length);


            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetSerial);
            dataCreator.AddString(serialNo);
            SerialNo = serialNo;
            DataBytes = dataCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();

        }


        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        public SetSerialMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The `as` cast gives null when the sequence passed in is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // Passes the same 24-character limit that the sending constructor enforces.
            SerialNo = parser.GetString(MaxStringLength);
        }

        public string SerialNo { get; private set; }

        public override string ToString()
        {
            // The base description is extended with the serial number.
            return $"{base.ToString()}, SerialNo: {SerialNo}";
        }
    }
}
