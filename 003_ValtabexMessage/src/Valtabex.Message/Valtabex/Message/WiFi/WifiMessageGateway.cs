using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing Gateway information.
    /// </summary>
    [DataContract]
    public class WifiMessageGateway : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// The same 16 is the length limit checked in the constructor and the field size used when
        /// writing and reading.
        /// </summary>
        private const int MaxLength = 16;

        /// <summary>
        /// Create a Wifi message for getting Gateway.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageGateway(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_GATE_WAY);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing Gateway.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="gateway">Gateway.</param>
        public WifiMessageGateway(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string gateway)
            : base(destinationAddress, sourceAddress)
        {
            // An over-long gateway throws before any bytes are built. For example, 17 characters
            // throws and 16 is accepted. A null gateway throws NullReferenceException here.
            if (gateway.Length > MaxLength)
            {
                throw new System.ArgumentException("String has length " + gateway.Length + " but the max allowed length is " + MaxLength);
            }

            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_GATE_WAY);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            // The control byte comes before the gateway string, which is the order the parsing
            // constructor reads.
            dataBytes.AddString(gateway, MaxLength);
            Gateway = gateway;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create an Wifi message containing Gateway.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be at first the control byte followed
        ///                         by the 16 char long gateway.
        ///                         Control byte is always the first byte sent.</param>
        public WifiMessageGateway(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // A List<byte> is kept as the same instance, and other sequences are copied into a new
            // list.
            DataBytes = dataBytes as List<byte> ?? new List<byte>(dataBytes);
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            // The gateway is optional. A payload with only the control byte, as built by the
            // getter constructor, leaves Gateway null.
            if (data.HasBytesLeft())
            {
                Gateway = data.GetString(MaxLength);
            }
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// Gateway.
        /// </summary>
        public string Gateway { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, Gateway: {this.Gateway}";
        }
    }
}
