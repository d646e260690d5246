using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing configuration password.
    /// </summary>
    [DataContract]
    public class WifiMessageConfigPassword : WifiMessage, IWifiSingleMessage
    {
        private const int MaxLength = 23;

        /// <summary>
        /// Create a Wifi message for getting configuration password.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageConfigPassword(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_CONFIG_PASSWORD);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting configuration password.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="passwordBytes">configuration password.</param>
        public WifiMessageConfigPassword(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string passwordBytes)
            : base(destinationAddress, sourceAddress)
        {
            if (passwordBytes.Length > MaxLength)
            {
                throw new System.ArgumentException("String has length " + passwordBytes.Length + " but the max allowed length is " + MaxLength);
            }

            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_CONFIG_PASSWORD);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            dataBytes.AddString(passwordBytes, MaxLength);
            PasswordBytes = passwordBytes;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing configuration password.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be at first the control byte followed
        ///                         by the 22 char long configuration password.
        ///                         Control byte is always the first byte sent.</param>
        public WifiMessageConfigPassword(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            PasswordBytes = data.GetString(MaxLength);
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// Configuration password.
        /// </summary>
        public string PasswordBytes { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, PasswordBytes: {this.PasswordBytes}";
        }
    }
}
