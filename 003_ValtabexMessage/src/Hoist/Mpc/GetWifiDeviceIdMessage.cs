/*
 * Builds an MPC request for MPC_MESSAGE_GET_WIFI_DEVICE_ID whose only payload field is the
 * one-byte Number. The overrides give RequestMessage three attempts, a 1000 ms time value and
 * GetWifiDeviceIdResponse as the expected reply type. The second constructor decodes Number from a
 * received request's payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiDeviceIdMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        /// <summary>
        /// GetWifiDeviceIdResponse also starts its payload with a Number byte, followed by Quantity
        /// and the text.
        /// </summary>
        protected override Type DefaultResponse => typeof(GetWifiDeviceIdResponse);
        public byte Number { get; }
        public GetWifiDeviceIdMessage(DestinationAddress destinationAddress, byte Number) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_DEVICE_ID, TelegramType);
            dataArrayCreator.AddByte(Number);
            this.Number = Number;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetWifiDeviceIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Number is the only payload field; GetByte mirrors the AddByte in the building
            // constructor.
            Number = dataArrayConsumer.GetByte();
        }
        
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " + $"Number: {Number}";
        }
    }
}
