using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Public namespace for this library only!
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiMessageWpaPsk : WifiMessage
    {
        /// <summary>
        /// The maximum key length, and the fixed width the building constructor uses when writing
        /// the key.
        /// </summary>
        private readonly int maxLength = 23;

        /// <summary>
        /// Create object of type WifiMessageWpaPsk.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageWpaPsk(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_WPA_PSK);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create object of type WifiMessageWpaPsk. This also inculudes WpaKey.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="wpaKey"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageWpaPsk(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string wpaKey) : base(destinationAddress, sourceAddress)
        {
            // Checked before any bytes are built. A null wpaKey throws a NullReferenceException
            // here.
            if (wpaKey.Length > maxLength)
            {
                throw new ArgumentException("String has length " + wpaKey.Length + " but the max allowed length is " + maxLength);
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_WPA_PSK);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            // The key is written with the fixed width maxLength, not its own length.
            dataArrayCreator.AddString(wpaKey, maxLength);
            WpaKey = wpaKey;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageWpaPsk
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageWpaPsk(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The null-conditional keeps a null input null instead of throwing; ToList copies any
            // sequence that is not already a List.
            DataBytes = dataBytes as List<byte> ?? dataBytes?.ToList();
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            // The low five bits of the control byte give the key length, from 0 to 31. Example:
            // 0x97 & 0x1F = 0x17 = 23. The sender must put the width in those bits for the parser
            // to read the right number of bytes.
            var length = ControlByte & 0x1F;
            WpaKey = dataArrayConsumer.GetString(length);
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

        public string WpaKey { get; private set; }

        /// <summary>
        /// maxLength is an instance field, so it is included in the text alongside the message
        /// fields.
        /// </summary>
        public override string ToString() => $"{base.ToString()}, MaxLength: {maxLength}, ControlByte: {ControlByte}, WpaKey: {WpaKey}";
    }
}
