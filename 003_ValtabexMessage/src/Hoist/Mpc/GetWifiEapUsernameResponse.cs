using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This class writes and reads no fields of its own beyond the message type passed to
    /// DataArrayCreator.
    /// </summary>
    public class GetWifiEapUsernameResponse : Message
    {
        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiEapUsernameResponse"/> class for message creation</summary>
        public GetWifiEapUsernameResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_EAP_USERNAME, TelegramType);
            DataBytes = dataArray.DataBytes;

            // Called only after DataBytes holds the finished payload.
            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiEapUsernameResponse"/> class for message parsing</summary>
        public GetWifiEapUsernameResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The as cast gives null unless dataBytes is a List<byte>. No fields follow, so
            // nothing is consumed.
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
