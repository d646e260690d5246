using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing information about band to set.
    /// </summary>
    [DataContract]
    public class WifiMessageBand : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Create a Wifi message for setting band.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="band"><see cref="WifiBand"/> to set.</param>
        public WifiMessageBand(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, WifiBand band)
            : base(destinationAddress, sourceAddress)
        {
            // The payload is the control byte and then the band byte, the same order the parsing
            // constructor reads.
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_BAND);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            // The cast keeps only the low byte of the enum value.
            dataBytes.AddByte((byte)band);
            Band = band;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting Band.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be 2 bytes. Element 1 is the Control Byte, element 2 is the Band.</param>
        public WifiMessageBand(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // A List<byte> is kept as the same instance, and other sequences are copied.
            DataBytes = dataBytes as List<byte> ?? new List<byte>(dataBytes);
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            // The band byte is optional. A payload with only the control byte, as built by the
            // getter constructor, leaves Band at its default value.
            if (data.HasBytesLeft())
            {
                // Any byte is accepted here, including values that are not named WifiBand members.
                Band = (WifiBand)data.GetByte();
            }
        }

        /// <summary>
        /// Create a Wifi message for setting Band.
        /// This constructor should be used to get the band.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="controlByte">The control byte to designate the getter of Band.</param>
        public WifiMessageBand(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
           : base(destinationAddress, sourceAddress)
        {
            // The getter form sends only the control byte, and the device's reply carries the
            // band.
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_BAND);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// Chosen <see cref="WifiBand"/>.
        /// </summary>
        public WifiBand Band { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, Band: {this.Band}";
        }
    }
}
