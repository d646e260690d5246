using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Public namespace for this library only!
    /// </summary>
    [DataContract]
    public class WifiMessageIp : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Field width in characters for the address, used by both AddString and GetString; inputs
        /// longer than this are rejected.
        /// </summary>
        private const int MaxLength = 16;

        /// <summary>
        /// Create object of type WifiMessageIp.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageIp(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_IP);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create object of type WifiMessageIp. This also includes Ip
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        /// <param name="ip"></param>
        public WifiMessageIp(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string ip) : base(destinationAddress, sourceAddress)
        {
            // Checked before building, so an over-long address never produces a message. A null ip
            // throws a NullReferenceException here.
            if (ip.Length > MaxLength)
            {
                throw new ArgumentException("String has length " + ip.Length + " but the max allowed length is " + MaxLength);
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_IP);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            // The control byte is added first; the parsing constructor expects it before the
            // string.
            dataArrayCreator.AddString(ip, MaxLength);
            Ip = ip;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageIp
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageIp(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // A List is used as is, any other sequence is copied, and null stays null instead of
            // throwing at this line.
            DataBytes = dataBytes as List<byte> ?? (dataBytes == null ? null : new List<byte>(dataBytes));
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            // A payload holding only the control byte, as built by the first constructor, leaves
            // Ip null rather than reading past the end.
            if (dataArrayConsumer.HasBytesLeft())
            {
                Ip = dataArrayConsumer.GetString(MaxLength);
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
        /// 16 characters.
        /// </summary>
        public string Ip { get; private set; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Ip: {Ip}";
    }
}
