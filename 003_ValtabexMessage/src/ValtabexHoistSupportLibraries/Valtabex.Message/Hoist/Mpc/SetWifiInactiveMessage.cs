/*
 * Builds or wraps the request that sets wifi inactive. Its payload carries only the message type,
 * so the decoding constructor has no fields to read and only keeps the received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiInactiveMessage : RequestMessage
    {
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }

        protected override Type DefaultResponse => typeof(SetWifiInactiveResponse);

        public SetWifiInactiveMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // No fields are added, so the payload holds only what DataArrayCreator writes for the
            // message type and telegram type.
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_INACTIVE, TelegramType);
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiInactiveMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // There are no fields to parse here, and unlike the encoding constructor, this path
            // does not call CreateMessage.
            DataBytes = dataBytes as List<byte>;
        }
        public override string ToString()
        {
            // The null-coalescing fallback makes ToString return an empty string instead of null.
            return base.ToString() ?? "";
        }
    }
}
