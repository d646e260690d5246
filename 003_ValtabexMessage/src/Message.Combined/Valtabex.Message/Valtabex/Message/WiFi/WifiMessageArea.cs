using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Wifi message containing information about area to set - either local or global. In general area
    /// should be equal to <see cref="WifiArea.Local"/>, as <see cref="WifiArea.Global"/> should only be used for firmware update.
    /// </summary>
    [DataContract]
    public class WifiMessageArea : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Create a Wifi message for setting area. In general area
        /// should be equal to <see cref="WifiArea.Local"/>, as <see cref="WifiArea.Global"/> should only be used for firmware update.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        public WifiMessageArea(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte)
            : base(destinationAddress, sourceAddress)
        {
            // The control byte is always the first payload byte, because the parsing constructor
            // reads it first. This form carries no area, so Area keeps its default value.
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_AREA);
            dataBytes.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            // CreateMessage runs last, once DataBytes and TelegramType hold their final values.
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message for setting area. In general area
        /// should be equal to <see cref="WifiArea.Local"/>, as <see cref="WifiArea.Global"/> should only be used for firmware update.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="controlByte">Control byte of message.</param>
        /// <param name="area"><see cref="WifiArea"/> to set. In general that should be <see cref="WifiArea.Local"/>.</param>
        public WifiMessageArea(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, WifiArea area)
            : base(destinationAddress, sourceAddress)
        {
            // The payload is the control byte and then the area byte. The parsing constructor
            // reads them back in this same order.
            var dataBytes = new DataArrayCreator(MessageType.MESS_WIFI_AREA);
            dataBytes.AddByte(controlByte);
            ControlByte = controlByte;
            // The cast keeps only the low byte of the enum value.
            dataBytes.AddByte((byte)area);
            Area = area;
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create a Wifi message containing the area.
        /// </summary>
        /// <param name="destinationAddress">Address of device to send to.</param>
        /// <param name="sourceAddress">Address of device sending.</param>
        /// <param name="dataBytes">Data to create Wifi message from. This should be 2 bytes. Element 1 is the Control Byte, element 2 is the <see cref="WifiArea"/>.</param>
        public WifiMessageArea(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType must be set before the consumer is built, because the consumer takes it
            // as an argument.
            TelegramType = TelegramType.Normal;
            // A List<byte> is kept as the same instance, so later changes to the caller's list
            // show up in DataBytes. Any other sequence is copied into a new list.
            DataBytes = dataBytes as List<byte> ?? new List<byte>(dataBytes);
            var data = new DataArrayConsumer(DataBytes, TelegramType);

            ControlByte = data.GetByte();
            // The cast does no range check, so any byte becomes a WifiArea value, even one that is
            // not a named member.
            Area = (WifiArea)data.GetByte();
        }

        /// <summary>
        /// Gets the ControlByte.
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// The chosen Wifi area. In general this should be <see cref="WifiArea.Local"/>, as <see cref="WifiArea.Global"/> should only be used for firmware update.
        /// </summary>
        public WifiArea Area { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, ControlByte: {this.ControlByte}, Area: {this.Area}";
        }
    }
}
