using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// Request with no fields of its own. The reply is expected as GetWifiIpSettingsResponse.
    /// </summary>
    public class GetWifiIpSettingsMessage : RequestMessage
    {
        /// <summary>
        /// Overrides the RequestMessage defaults for this request: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }
        protected override Type DefaultResponse { get => typeof(GetWifiIpSettingsResponse); }

        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiIpSettingsMessage"/> class for message creation</summary>
        public GetWifiIpSettingsMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_IP_SETTINGS, TelegramType);
            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiIpSettingsMessage"/> class for message parsing</summary>
        public GetWifiIpSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            // Only destinationAddress reaches the base; sourceAddress is accepted but not stored.
            TelegramType = TelegramType.MpcRequest;

            // The cast gives null unless dataBytes is a List<byte>. Nothing is read, since the
            // request carries no fields.
            DataBytes = dataBytes as List<byte>;
        }
        #endregion

        #region properties

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            // Returns an empty string if the base returns null.
            return base.ToString() ?? "";
        }
        #endregion
    }
}
