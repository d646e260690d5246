using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Public namespace for this library only!
    /// </summary>
    [DataContract]
    public class WifiMessageProtection : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Create object of type WifiMessageProtection.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageProtection(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            // The payload holds only the control byte; Protection keeps its default value for a
            // message built this way.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_PROTECTION);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            // CreateMessage is called last so that DataBytes and TelegramType are already
            // assigned.
            CreateMessage();
        }

        /// <summary>
        /// Create object of type WifiMessageProtection. This also includes Protection.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        /// <param name="protection"></param>
        public WifiMessageProtection(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, ProtectionMode protection) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_PROTECTION);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            // The mode is sent as a single byte; the cast keeps only the low byte of the enum
            // value. It must follow the control byte, which the parser reads first.
            dataArrayCreator.AddByte((byte)protection);
            Protection = protection;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageProtection
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageProtection(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // A List is used as is, any other sequence is copied, and null stays null instead of
            // throwing at this line.
            DataBytes = dataBytes as List<byte> ?? (dataBytes == null ? null : new List<byte>(dataBytes));
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            // A payload holding only the control byte leaves Protection at the enum's zero value.
            if (dataArrayConsumer.HasBytesLeft())
            {
                // The cast performs no range check, so any received byte becomes a ProtectionMode,
                // even one with no named member.
                Protection = (ProtectionMode)dataArrayConsumer.GetByte();
            }
        }

        /// <summary>
        /// ControlByte determines if the message is of type Read or Write. If the First one <seealso cref="Enums.ControlByte.Write"/> is sent it's a 
        /// Write command otherwhile the cammand is a Read.
        /// 
        /// 7  6  5  4  3  2  1  0
        /// PP SS ID ID ID ID ID ID
        /// PP:  parity (01 for Read or 10 for Write)  bit 7 MSB
        /// SS:  segment size (00 Single)(01 First2)(10 Inside)(11 Last) bit 6.5
        /// IDIDIDIDID: Identification for the Data Block to be read or written bit 4-0
        /// </summary>
        public byte ControlByte { get; private set; }

        /// <summary>
        /// The default is the enum's zero value when the received payload has no protection byte.
        /// </summary>
        public ProtectionMode Protection { get; private set; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Protection: {Protection}";
    }
}
