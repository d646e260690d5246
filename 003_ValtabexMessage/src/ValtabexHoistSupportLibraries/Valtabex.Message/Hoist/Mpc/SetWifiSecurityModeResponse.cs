/*
 * Reply to the set-wifi-security-mode request. It carries the same single mode byte under the same
 * message type, marked as an MPC response. One constructor encodes a given mode and the other
 * casts the first payload byte back to WifiSecurityMode.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiSecurityModeResponse : Message
    {
        public SetWifiSecurityModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiSecurityMode Mode) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SECURITY_MODE, TelegramType);
            // This is the same one-byte encoding the request uses, so both directions share one
            // layout.
            dataArray.AddByte((byte)Mode);
            this.Mode = Mode;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiSecurityModeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // The cast accepts any byte value, including ones with no named member.
            Mode = (WifiSecurityMode)dataArray.GetByte();
        }
        public WifiSecurityMode Mode { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Mode: {Mode}"
                ;
        }
    }
}
