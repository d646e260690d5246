/*
 * Builds and parses the request that writes a serial number string to a destination device. The
 * string constructor checks the length, packs the serial into a payload tagged with the set-serial
 * message type, and then frames the message. The byte constructor reads the serial back from
 * received payload bytes. Replies are typed as SetSerialResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SetSerialMessage : RequestMessage
    {
        /// <summary>
        /// Applied both when building the payload and when reading the serial back.
        /// </summary>
        private const int MaxStringLength = 24;

        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetSerialResponse); } }

		[Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo) : this(destinationAddress, serialNo) { SourceAddress = sourceAddress; }

        public SetSerialMessage(DestinationAddress destinationAddress, string serialNo) : base(destinationAddress)
        {
            // A 25-character serial throws here before any bytes are built.
            if (serialNo.Length > MaxStringLength)
            {
                throw new ArgumentException("Max string length is " + MaxStringLength + " and the parameter string is " + serialNo.Length);
            }

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SERIAL);
            creator.AddString(serialNo);
            SerialNo = serialNo;
            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;

            // Runs last, after DataBytes and TelegramType are assigned.
            CreateMessage();
        }

        /// <summary>
        /// Rebuilds the message from received payload bytes and never calls CreateMessage.
        /// </summary>
        public SetSerialMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as cast gives null for any sequence that is not a List<byte>, such as a byte
            // array.
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads the serial using the same 24-character limit that applies when building.
            SerialNo = consumer.GetString(MaxStringLength);
        }

        public string SerialNo { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SerialNo: {SerialNo}";
        }
    }
}
