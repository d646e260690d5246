using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageEapPassword"/> read: the EAP password joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseEapPassword : WifiMessage
    {
        private WifiResponseEapPassword(Hoist.Message first, byte controlByte, string password)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Password = password;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The EAP password.
        /// </summary>
        public string Password { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Password: {Password}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageEapPassword>().ToList();
            return new WifiResponseEapPassword(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Password)));
        }
    }
}
