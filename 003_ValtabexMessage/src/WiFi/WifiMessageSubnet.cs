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
    public class WifiMessageSubnet : WifiMessage, IWifiSingleMessage
    {
        private const int MaxLength = 16;

        /// <summary>
        /// Create object of type WifiMessageSubnet.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageSubnet(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_SUB_NET);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Create object of type WifiMessageSubnet. This also includes Subnet
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        /// <param name="subnet"></param>
        public WifiMessageSubnet(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, string subnet) : base(destinationAddress, sourceAddress)
        {
            if (subnet.Length > MaxLength)
            {
                throw new ArgumentException("String has length " + subnet.Length + " but the max allowed length is " + MaxLength);
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_SUB_NET);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            dataArrayCreator.AddString(subnet, MaxLength);
            Subnet = subnet;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageSubnet
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageSubnet(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            if (dataArrayConsumer.HasBytesLeft())
            {
                Subnet = dataArrayConsumer.GetString(MaxLength);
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
        public string Subnet { get; private set; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Subnet: {Subnet}";
    }
}
