using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageWpaPsk"/> read: the WPA pre-shared key joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseWpaPsk : WifiMessage
    {
        private WifiResponseWpaPsk(Hoist.Message first, byte controlByte, string wpaKey)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            WpaKey = wpaKey;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The WPA pre-shared key.
        /// </summary>
        public string WpaKey { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, WpaKey: {WpaKey}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageWpaPsk>().ToList();
            return new WifiResponseWpaPsk(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.WpaKey)));
        }
    }
}
