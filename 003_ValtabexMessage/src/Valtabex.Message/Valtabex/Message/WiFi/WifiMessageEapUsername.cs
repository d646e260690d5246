using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing EAP username.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiMessageEapUsername : WifiMessage, IWifiSingleMessage
    {
        private const int MaxLength = 23;

        /// <summary>
        /// Create a Wifi message for getting EAP Username.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageEapUsername(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_EAP_USERNAME);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing EAP username.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="username">EAP username</param>
        public WifiMessageEapUsername(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string username)
            : base(destinationAddress, sourceAddress)
        {
            if (username.Length > MaxLength)
            {
                throw new System.ArgumentException("String has length " + username.Length + " but the max allowed length is " + MaxLength);
            }

            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_EAP_USERNAME);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            dataBytes.AddString(username, MaxLength);
            Username = username;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create an Wifi message containing EAP Username.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be at first the control byte followed
        ///                         by the 22 char long EAP username.
        ///                         Control byte is always the first byte sent.</param>
        public WifiMessageEapUsername(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            Username = data.GetString(Math.Min(MaxLength, DataBytes.Count - 3)); // the chunk the data holds (length, type and control byte stand before it), at most MaxLength
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// EAP username.
        /// </summary>
        public string Username { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, Username: {this.Username}";
        }
    }
}
