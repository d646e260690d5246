using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageWep"/> read: the WEP key bytes joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseWep : WifiMessage
    {
        private WifiResponseWep(Hoist.Message first, byte controlByte, IEnumerable<byte> wepKey)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            WepKey = wepKey;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The WEP key.
        /// </summary>
        public IEnumerable<byte> WepKey { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, WepKey: {string.Join(" ", WepKey)}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageWep>().ToList();
            var wepKey = chunks.SelectMany(m => m.WepKey ?? Enumerable.Empty<byte>()).ToList().AsReadOnly();
            return new WifiResponseWep(messages[0], chunks[chunks.Count - 1].ControlByte, wepKey);
        }
    }
}
