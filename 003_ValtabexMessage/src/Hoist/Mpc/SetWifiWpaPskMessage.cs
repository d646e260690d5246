/*
 * Describes the MPC request for the Wi-Fi WPA PSK command, which carries no fields of its own. The
 * building constructor creates a payload from the message type alone and calls CreateMessage. The
 * parsing constructor only keeps the received bytes and reads nothing from them.
 */
namespace Valtabex.Message.Hoist.Mpc
{
    using System;
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    public class SetWifiWpaPskMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base the values 3 and 1000, with
        /// SetWifiWpaPskResponse as the expected reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetWifiWpaPskResponse);
        public SetWifiWpaPskMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK, TelegramType);

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public SetWifiWpaPskMessage(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;
        }

        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
