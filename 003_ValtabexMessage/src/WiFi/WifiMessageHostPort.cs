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
    public class WifiMessageHostPort : WifiMessage, IWifiSingleMessage
    {
        /// <summary>
        /// Create object of type WifiMessageHostPort.
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        public WifiMessageHostPort(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_HOST_PORT);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            TelegramType = TelegramType.Normal;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Create object of type WifiMessageHostPort. This also includes PortNumber
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="controlByte">ControlByte determines if the message is of type Read or Write</param>
        /// <param name="portNumber"></param>
        public WifiMessageHostPort(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, ushort portNumber) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_HOST_PORT);
            dataArrayCreator.AddByte(controlByte);

            ControlByte = controlByte;
            dataArrayCreator.AddWord(portNumber);
            PortNumber = portNumber;
            TelegramType = TelegramType.Normal;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Creates object of type WifiMessageHostPort
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public WifiMessageHostPort(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            if (dataArrayConsumer.HasBytesLeft())
            {
                PortNumber = dataArrayConsumer.GetWord();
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

        public ushort PortNumber { get; private set; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, PortNumber: {PortNumber}";
    }
}
