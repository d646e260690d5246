/*
 * Builds and decodes the request that sets the wifi security mode. The payload is a single byte
 * holding the WifiSecurityMode value after the message type. The class reports three attempts and
 * 1000 ms as its defaults, and expects SetWifiSecurityModeResponse as the reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetWifiSecurityModeMessage : RequestMessage
    {
        protected override int DefaultAttempts { get => 3; }
        protected override int DefaultTimeMs { get => 1000; }

        protected override Type DefaultResponse => typeof(SetWifiSecurityModeResponse);

        public SetWifiSecurityModeMessage(DestinationAddress destinationAddress, WifiSecurityMode Mode) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_WIFI_SECURITY_MODE, TelegramType);
            // The mode travels as one byte, so only its numeric value reaches the payload.
            dataArray.AddByte((byte)Mode);
            this.Mode = Mode;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetWifiSecurityModeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // A C# enum cast does not check that the value is defined: a byte with no named
            // WifiSecurityMode member still produces a Mode with that number.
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
