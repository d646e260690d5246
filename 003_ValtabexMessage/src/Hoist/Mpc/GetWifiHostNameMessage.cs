using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// Request carrying a single Number byte. The reply is expected as GetWifiHostNameResponse.
    /// </summary>
    public class GetWifiHostNameMessage : RequestMessage
    {
        /// <summary>
        /// Overrides the RequestMessage defaults for this request: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }
        protected override Type DefaultResponse { get => typeof(GetWifiHostNameResponse); }

        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiHostNameMessage"/> class for message creation</summary>
        public GetWifiHostNameMessage(DestinationAddress destinationAddress, byte Number) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME, TelegramType);
            // Number is the only payload field, and the parsing constructor reads it back with
            // GetByte.
            dataArray.AddByte(Number);
            this.Number = Number;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiHostNameMessage"/> class for message parsing</summary>
        public GetWifiHostNameMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            // Only destinationAddress reaches the base; sourceAddress is accepted but not stored.
            TelegramType = TelegramType.MpcRequest;

            // The as cast gives null unless dataBytes is a List<byte>.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            Number = dataArray.GetByte();
        }
        #endregion

        #region properties

        public byte Number { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            return base.ToString() + ", " + $"Number: {Number}";
        }
        #endregion
    }
}
