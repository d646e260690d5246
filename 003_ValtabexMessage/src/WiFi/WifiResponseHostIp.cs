using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageHostIp"/> read: the IP address of the host joined from all received chunks.
    /// </summary>
    [DataContract]
    public class WifiResponseHostIp : WifiMessage
    {
        private WifiResponseHostIp(Hoist.Message first, byte controlByte, string ip)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Ip = ip;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The IP address of the host.
        /// </summary>
        public string Ip { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Ip: {Ip}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageHostIp>().ToList();
            return new WifiResponseHostIp(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Ip)));
        }
    }
}
