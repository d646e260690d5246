using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageMacAddress"/> read: the MAC address of the WiFi module.
    /// </summary>
    [DataContract]
    public class WifiResponseMacAddress : WifiMessage
    {
        private WifiResponseMacAddress(Hoist.Message first, byte controlByte, PhysicalAddress macAddress)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            MacAddress = macAddress;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The MAC address of the WiFi module.
        /// </summary>
        public PhysicalAddress MacAddress { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, MacAddress: {MacAddress}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageMacAddress)messages[0];
            return new WifiResponseMacAddress(message, message.ControlByte, message.MacAddress);
        }
    }
}
