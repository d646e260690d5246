using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageHostPort"/> read: the port number of the host.
    /// </summary>
    [DataContract]
    public class WifiResponseHostPort : WifiMessage
    {
        private WifiResponseHostPort(Hoist.Message first, byte controlByte, ushort portNumber)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            PortNumber = portNumber;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The port number of the host.
        /// </summary>
        public ushort PortNumber { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, PortNumber: {PortNumber}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageHostPort)messages[0];
            return new WifiResponseHostPort(message, message.ControlByte, message.PortNumber);
        }
    }
}
