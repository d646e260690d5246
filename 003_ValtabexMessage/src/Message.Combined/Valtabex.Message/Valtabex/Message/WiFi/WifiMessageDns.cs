using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing DNS information.
    /// </summary>
    [DataContract]
    public class WifiMessageDns : WifiMessage
    {
        /// <summary>
        /// The same 16 is passed to both AddString and GetString, so the written and read fields
        /// keep the same size.
        /// </summary>
        private const int MaxLength = 16;

        /// <summary>
        /// Create a Wifi message for getting DNS.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageDns(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_DNS);
            dataBytes.AddByte(controlByte);

            // This message stores the control byte as the ControlByte enum rather than as a raw
            // byte. The cast accepts any byte value.
            ControlByte = (ControlByte)controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing DNS.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="dns">DNS.</param>
        public WifiMessageDns(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string dns)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_DNS);
            dataBytes.AddByte(controlByte);
            ControlByte = (ControlByte)controlByte;
            // Unlike Gateway and EapPassword, this constructor does no length check before
            // AddString, so an over-long DNS is left to AddString.
            dataBytes.AddString(dns, MaxLength);
            Dns = dns;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create an Wifi message containing DNS.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be at first the control byte followed
        ///                         by the 16 char long DNS.
        ///                         Control byte is always the first byte sent.</param>
        public WifiMessageDns(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // A List<byte> is kept as the same instance, and other sequences are copied with
            // ToList. A null dataBytes stays null through the conditional access.
            DataBytes = dataBytes as List<byte> ?? dataBytes?.ToList();
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = (ControlByte)data.GetByte();
            // The DNS is optional. With only the control byte, Dns stays null.
            if (data.HasBytesLeft())
            {
                Dns = data.GetString(MaxLength);
            }
        }

        /// <summary>
        /// Gets the DNS.
        /// </summary>
        public string Dns { get; private set; }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public ControlByte ControlByte { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, Dns: {this.Dns}";
        }
    }
}
