using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// This class is used for messages on the WiFi.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiMessageWep : WifiMessage
    {
        public WifiMessageWep(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_WEP_KEY);
            dataArrayCreator.AddByte(controlByte);
            ControlByte = controlByte;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WifiMessageWep(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte controlByte, IReadOnlyList<byte> wepKey) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_WIFI_WEP_KEY);
            dataArrayCreator.AddByte(controlByte);
            ControlByte = controlByte;
            dataArrayCreator.AddByteArray(wepKey);
            WepKey = wepKey;
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public WifiMessageWep(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            ControlByte = dataArrayConsumer.GetByte();
            var length = ControlByte & 0x1F;
            WepKey = dataArrayConsumer.GetByteArray(length);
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

        public IEnumerable<byte> WepKey { get; private set; }

        public override string ToString() => WepKey != null ? $"{base.ToString()}, ControlByte: {ControlByte}, WepKey: {string.Join(" ", WepKey)}" : $"{base.ToString()}, ControlByte: {ControlByte}, WepKey: {WepKey}";
    }
}
