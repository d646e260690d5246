/*
 * Builds and decodes the reply to the EAP password request. The reply has no fields: creating uses
 * only the message type MPC_MESSAGE_SET_WIFI_EAP_PASSWORD and the telegram type before calling
 * CreateMessage, and parsing just keeps the received bytes.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.HoistParser;
using System.Collections;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiEapPasswordResponse : Message
    {

        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetWifiEapPasswordResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(destinationAddress,
           sourceAddress)
        {
            // The telegram type is set before the creator is built because the creator takes it as
            // an argument.
            TelegramType = TelegramType.MpcResponse;

            // With no Add calls, the creator's DataBytes depends only on these two arguments.
            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD, TelegramType);



            DataBytes = creator.DataBytes;
            // Called after DataBytes is assigned.
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiEapPasswordResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // Nothing is read from the bytes. The as-cast yields null unless a List<byte> is
            // passed.
            DataBytes = dataBytes as List<byte>;

        }


        public override string ToString()
        {
            return base.ToString() + "";
        }
    }
}
