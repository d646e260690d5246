/*
 * Returns one Wi-Fi host name entry in an MPC response: an entry Number, a Quantity byte and a
 * 21-character Buffer. GetWifiHostNameMessage sends the Number being asked for and names this type
 * as its DefaultResponse. Creation writes Number, Quantity and then Buffer before building the
 * telegram. Parsing reads the same three fields in the same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiHostNameResponse : Message
    {
        /// <summary>
        /// The exact length Buffer must have when sending, and the number of characters read when
        /// parsing.
        /// </summary>
        private const int BufferMaxLength = 21;

        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiHostNameResponse"/> class for message creation</summary>
        public GetWifiHostNameResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte Number, byte Quantity, string Buffer) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME, TelegramType);
            // Number comes first in the payload, in the same position as the single byte of the
            // request.
            dataArray.AddByte(Number);
            this.Number = Number;

            dataArray.AddByte(Quantity);
            this.Quantity = Quantity;

            #region Buffer length validation
            // Number and Quantity are already added at this point, but a wrong-length Buffer (20
            // or 22 characters alike) throws ArgumentException before DataBytes is assigned or
            // CreateMessage runs.
            if (Buffer.Length != BufferMaxLength)
            {
                throw new ArgumentException("Buffer has length of " + Buffer.Length + ", the expected length is " + BufferMaxLength);
            }
            #endregion
            dataArray.AddString(Buffer);
            this.Buffer = Buffer;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiHostNameResponse"/> class for message parsing</summary>
        public GetWifiHostNameResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // The read order Number, Quantity, Buffer must match the write order above.
            Number = dataArray.GetByte();

            Quantity = dataArray.GetByte();

            // Reads exactly 21 characters, matching the length enforced on the creation side.
            Buffer = dataArray.GetString(BufferMaxLength);
        }
        #endregion

        #region properties

        public byte Number { get; }

        public byte Quantity { get; }

        public string Buffer { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            // Buffer is appended without quoting or trimming, so all 21 characters appear in the
            // log text.
            return base.ToString() + ", " + $"Number: {Number}, " + $"Quantity: {Quantity}, " + "Buffer: " + Buffer;
        }
        #endregion
    }
}
