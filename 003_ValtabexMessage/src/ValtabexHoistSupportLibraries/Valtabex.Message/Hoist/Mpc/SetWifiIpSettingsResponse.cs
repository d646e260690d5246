/*
 * Reply to the set-wifi-IP-settings request. It carries a WifiIpSettings payload with the same
 * message type and byte layout as the request, marked as an MPC response. One constructor encodes
 * a given settings object and the other decodes one from received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiIpSettingsResponse : Message
    {
        public SetWifiIpSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiIpSettings Ip) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_IP_SETTINGS, TelegramType);
            // The same AddClassBytes serialization the request uses, so the request and the reply
            // share one layout.
            Ip.AddClassBytes(dataArray);
            this.Ip = Ip;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiIpSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
                : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // The bytes are read through WifiIpSettings' own constructor, matching the layout
            // AddClassBytes wrote.
            Ip = new WifiIpSettings(dataArray);
        }
        public WifiIpSettings Ip { get; }
        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Ip: {Ip}"
                ;
        }
    }
}
