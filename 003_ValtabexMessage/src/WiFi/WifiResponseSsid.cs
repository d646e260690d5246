using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageSsid"/> read: the SSID of the access point joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseSsid : WifiMessage
    {
        private WifiResponseSsid(Hoist.Message first, byte controlByte, string ssid)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Ssid = ssid;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The SSID of the access point.
        /// </summary>
        public string Ssid { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Ssid: {Ssid}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageSsid>().ToList();
            return new WifiResponseSsid(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Ssid)));
        }
    }
}
