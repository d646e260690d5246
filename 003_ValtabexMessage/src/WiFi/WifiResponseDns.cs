using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageDns"/> read: the DNS server address joined from all received chunks.
    /// </summary>
    [DataContract]
    public class WifiResponseDns : WifiMessage
    {
        private WifiResponseDns(Hoist.Message first, ControlByte controlByte, string dns)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Dns = dns;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public ControlByte ControlByte { get; }

        /// <summary>
        /// The DNS server address.
        /// </summary>
        public string Dns { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Dns: {Dns}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageDns>().ToList();
            return new WifiResponseDns(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Dns)));
        }
    }
}
