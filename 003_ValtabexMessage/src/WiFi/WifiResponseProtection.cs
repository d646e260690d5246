using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageProtection"/> read: the configured protection mode.
    /// </summary>
    [DataContract]
    public class WifiResponseProtection : WifiMessage
    {
        private WifiResponseProtection(Hoist.Message first, byte controlByte, ProtectionMode protection)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Protection = protection;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The configured protection mode.
        /// </summary>
        public ProtectionMode Protection { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Protection: {Protection}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageProtection)messages[0];
            return new WifiResponseProtection(message, message.ControlByte, message.Protection);
        }
    }
}
