/*
 * Represents the request that sends a Wi-Fi device id as a Number byte, a Quantity byte and a
 * string of at most 21 characters. The creating constructor writes the two bytes, checks the
 * string length, appends the string under MPC_MESSAGE_SET_WIFI_DEVICE_ID and then calls
 * CreateMessage. The parsing constructor reads both bytes and then a string limited by the same
 * constant. DefaultResponse pairs this request with SetWifiDeviceIdResponse, whose reply carries
 * Number, Quantity and a result code.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.HoistParser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiDeviceIdMessage : RequestMessage
    {
        /// <summary>
        /// This limit serves both as the check when creating and as the maximum passed to GetString
        /// when parsing.
        /// </summary>
        private const int BufferMaxLength = 21;

        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetWifiDeviceIdResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetWifiDeviceIdMessage(DestinationAddress destinationAddress, byte Number, byte Quantity, string Buffer) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID, TelegramType);

            // The two bytes are written before the string; the parser reads them in the same
            // order.
            creator.AddByte(Number);
            this.Number = Number;
            creator.AddByte(Quantity);
            this.Quantity = Quantity;

            // The check uses string.Length, which counts UTF-16 characters. A 21-character string
            // passes and a 22-character one throws. A null string fails here with a
            // NullReferenceException.
            if (Buffer.Length > BufferMaxLength)
                throw new ArgumentException("Max string length is " + BufferMaxLength + " and the parameter string is " + Buffer.Length);
            // The bytes are already added when the check runs, but a failed check throws out of
            // the constructor, so no message is built.
            creator.AddString(Buffer);
            this.Buffer = Buffer;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiDeviceIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast yields null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            Number = consumer.GetByte();
            Quantity = consumer.GetByte();
            // The string is read last, after both bytes, with BufferMaxLength as its limit.
            Buffer = consumer.GetString(BufferMaxLength);
        }

        /// <summary>
        /// name: Number, longName: Number
        /// </summary>
        public byte Number { get; }

        /// <summary>
        /// name: Quantity, longName: Quantity
        /// </summary>
        public byte Quantity { get; }

        /// <summary>
        /// name: Buffer, longName: Buffer
        /// </summary>
        public string Buffer { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"Number: {Number}, " +
                                $"Quantity: {Quantity}, " +
                                $"Buffer: {Buffer}";
        }
    }
}
