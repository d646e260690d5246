using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageIp"/> read: the IP address of the WiFi module joined from all received chunks.
    /// </summary>
    [DataContract]
    public class WifiResponseIp : WifiMessage
    {
        private WifiResponseIp(Hoist.Message first, byte controlByte, string ip)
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
        /// The IP address of the WiFi module.
        /// </summary>
        public string Ip { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Ip: {Ip}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageIp>().ToList();
            return new WifiResponseIp(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Ip)));
        }
    }
}
