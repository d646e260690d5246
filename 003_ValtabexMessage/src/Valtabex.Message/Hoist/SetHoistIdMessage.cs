/*
 * Builds or parses a request that carries a serial number string capped at MaxLength characters.
 * The encoding constructor checks the length before any bytes are built, then appends the string
 * and finalises the telegram. The decoding constructor reads the string back with the same limit.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetHoistIdMessage : Message
    {
        /// <summary>
        /// Both directions share this bound: a 24-character string is accepted, and a 25-character
        /// one raises ArgumentException.
        /// </summary>
        private const int MaxLength = 24;

        public SetHoistIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo) : base(destinationAddress, sourceAddress)
        {
            // This counts UTF-16 characters, not encoded bytes, and a null serialNo throws
            // NullReferenceException here.
            if (serialNo.Length > MaxLength)
            {
                throw new ArgumentException("Length of string is " + serialNo.Length + ", but max length is " + MaxLength);
            }

            var creator = new DataArrayCreator(MessageType.SetHoistIdRequest);

            creator.AddString(serialNo);
            this.SerialNo = serialNo;

            this.DataBytes = creator.DataBytes;
            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        public SetHoistIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(this.DataBytes);

            this.SerialNo = consumer.GetString(MaxLength);
        }

        public string SerialNo { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SerialNo: {this.SerialNo}";
        }
    }
}
