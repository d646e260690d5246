/*
 * Builds and decodes the request that sets wifi IP settings. The byte layout belongs entirely to
 * WifiIpSettings: AddClassBytes writes it when encoding, and the constructor that takes a
 * DataArrayConsumer reads it when decoding. The class reports three attempts and 1000 ms as its
 * defaults, and expects SetWifiIpSettingsResponse as the reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiIpSettingsMessage : RequestMessage
    {
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }

        protected override Type DefaultResponse => typeof(SetWifiIpSettingsResponse);

        public SetWifiIpSettingsMessage(DestinationAddress destinationAddress, WifiIpSettings Ip) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_IP_SETTINGS, TelegramType);
            // Ip writes its own fields into dataArray, so any layout change inside WifiIpSettings
            // changes this payload too.
            Ip.AddClassBytes(dataArray);
            this.Ip = Ip;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiIpSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // Decoding is handed to WifiIpSettings, which must read back exactly what
            // AddClassBytes wrote.
            Ip = new WifiIpSettings(dataArray);
        }
        public WifiIpSettings Ip { get; }
        public override string ToString()
        {
            // The Ip text comes from WifiIpSettings' own ToString.
            return base.ToString() + ", " +
                $"Ip: {Ip}"
                ;
        }
    }
}
