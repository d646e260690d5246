using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    [DataContract]
    public class WifiMessageMacAddress : WifiMessage, IWifiSingleMessage
    {
        private const int MacAddressLength = 6;

        public WifiMessageMacAddress(DestinationAddress destination, SourceAddress source, byte controlByte) : 
            base(destination, source)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_MAC_ADDRESS);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WifiMessageMacAddress(DestinationAddress destination, SourceAddress source, IEnumerable<byte> dataBytes) : 
            base(destination, source)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte> ?? dataBytes.ToList();
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            if (dataArrayConsumer.HasBytesLeft())
            {
                MacAddress = new PhysicalAddress(dataArrayConsumer.GetByteArray(MacAddressLength).ToArray());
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

        public PhysicalAddress MacAddress { get; private set; }

        /// <summary>
        /// Will return a string containing the MacAddress.
        /// </summary>
        /// <returns>Returns a string</returns>
        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, MacAddress: {MacAddress}";
    }
}
