/*
 * Represents the request for MPC_MESSAGE_SET_WIFI_EAP_PASSWORD, which takes only a destination
 * address. The creating constructor builds the payload from the message type and telegram type
 * alone and then calls CreateMessage. The parsing constructor just keeps the received bytes.
 * DefaultResponse pairs this request with SetWifiEapPasswordResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.HoistParser;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiEapPasswordMessage : RequestMessage
    {

        /// <summary>
        /// These are fixed defaults for RequestMessage: 3, 1000, and the paired response type.
        /// </summary>
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetWifiEapPasswordResponse); } }

        /// <summary>
        /// Constructor used to create a request
        /// </summary>
        public SetWifiEapPasswordMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            // No Add calls follow, so the creator's output depends only on these two arguments.
            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD, TelegramType);



            DataBytes = creator.DataBytes;
            // Called once DataBytes is set.
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiEapPasswordMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // No fields are decoded, so no consumer is created. The as-cast yields null for any
            // non-List input.
            DataBytes = dataBytes as List<byte>;
        }


        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
