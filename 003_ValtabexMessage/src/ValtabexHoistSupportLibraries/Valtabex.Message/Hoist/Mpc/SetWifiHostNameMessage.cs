/*
 * Builds and decodes the request that sets a wifi host name. The encoding constructor writes
 * Number, Quantity and the Buffer string, in that order, after the message type. The decoding
 * constructor reads the same three fields back in the same order. The class reports three attempts
 * and 1000 ms as its defaults, and names SetWifiHostNameResponse as the expected reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiHostNameMessage : RequestMessage
    {
        /// <summary>
        /// Limit on Buffer's length: encoding rejects longer strings, and decoding passes it to
        /// GetString as the read limit. For example, a 21-character name is accepted and a
        /// 22-character one throws.
        /// </summary>
        private const int BufferMaxLength = 21;

        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }

        protected override Type DefaultResponse => typeof(SetWifiHostNameResponse);

        public SetWifiHostNameMessage(DestinationAddress destinationAddress, byte Number, byte Quantity, string Buffer) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME, TelegramType);
            dataArray.AddByte(Number);
            this.Number = Number;
            dataArray.AddByte(Quantity);
            this.Quantity = Quantity;
            // Number and Quantity are already in dataArray when this check runs, but the throw
            // aborts the constructor, so no partly built message is returned.
            if (Buffer.Length > BufferMaxLength)
            {
                 throw new ArgumentException("Max string length is " + BufferMaxLength + " and the parameter string is " + Buffer.Length); 
            }
            dataArray.AddString(Buffer);
            this.Buffer = Buffer;
            // DataBytes is set before CreateMessage, the same order every encoding constructor in
            // these files keeps.
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiHostNameMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            // Fields must be read in the order the encoding constructor wrote them: Number, then
            // Quantity, then Buffer.
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            Number = dataArray.GetByte();
            Quantity = dataArray.GetByte();
            Buffer = dataArray.GetString(BufferMaxLength);
        }
        public byte Number { get; }
        public byte Quantity { get; }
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
