/*
 * Builds and decodes the reply to the EAP-method request, carrying one WifiEapMethod value stored
 * as a byte. Creating writes that byte under MPC_MESSAGE_SET_WIFI_EAP_METHOD and then calls
 * CreateMessage. Parsing casts the received byte back to the enum.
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
    public class SetWifiEapMethodResponse : Message
    {

        /// <summary>
        /// Constructor used to create a response
        /// </summary>
        public SetWifiEapMethodResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiEapMethod MethodType) : base(destinationAddress,
           sourceAddress)
        {
            // The telegram type is set first because the creator takes it as an argument.
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_EAP_METHOD, TelegramType);

            // Same one-byte layout as SetWifiEapMethodMessage; keep the two classes in step.
            creator.AddByte((byte)MethodType);
            this.MethodType = MethodType;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Constructor used to parse a request or response
        /// </summary>
        public SetWifiEapMethodResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
           sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as-cast yields null unless a List<byte> is passed.
            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType);

            // An unmatched byte still yields a WifiEapMethod value, since enum casts do not check
            // membership.
            MethodType = (WifiEapMethod)consumer.GetByte();
        }

        /// <summary>
        /// name: Method Type, longName: EAP Method Type
        /// </summary>
        public WifiEapMethod MethodType { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                                $"MethodType: {MethodType}";
        }
    }
}
