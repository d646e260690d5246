using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageEapUsername"/> read: the EAP user name joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseEapUsername : WifiMessage
    {
        private WifiResponseEapUsername(Hoist.Message first, byte controlByte, string username)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Username = username;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The EAP user name.
        /// </summary>
        public string Username { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Username: {Username}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageEapUsername>().ToList();
            return new WifiResponseEapUsername(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Username)));
        }
    }
}
