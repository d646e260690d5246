using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing EAP - Extensible Authentication Protocol.
    /// </summary>
    [DataContract]
    public class WifiMessageEap : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Create a Wifi message for getting EAP mode.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageEap(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_EAP_METHOD);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting EAP mode.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="eapMethod">EAP mode to set.</param>
        public WifiMessageEap(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, EapMethod eapMethod)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_EAP_METHOD);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            dataBytes.AddByte((byte)eapMethod);
            EapMethod = eapMethod;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting EAP mode.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be 2 bytes. Element 1 is the Control Byte, element 2 is the <see cref="EapMethod"/>.</param>
        public WifiMessageEap(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            if (data.HasBytesLeft())
            {
                EapMethod = (EapMethod)data.GetByte();
            }
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// Chosen <see cref="EapMethod"/>.
        /// </summary>
        public EapMethod EapMethod { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, EapMethod: {this.EapMethod}";
        }
    }
}
