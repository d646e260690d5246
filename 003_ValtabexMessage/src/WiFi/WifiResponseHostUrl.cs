using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageHostUrl"/> read: the URL of the host joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseHostUrl : WifiMessage
    {
        private WifiResponseHostUrl(Hoist.Message first, byte controlByte, string hostUrl)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            HostUrl = hostUrl;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The URL of the host.
        /// </summary>
        public string HostUrl { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, HostUrl: {HostUrl}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageHostUrl>().ToList();
            return new WifiResponseHostUrl(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.HostUrl)));
        }
    }
}
