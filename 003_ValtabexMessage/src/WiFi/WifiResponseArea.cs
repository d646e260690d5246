using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageArea"/> read: the configured WiFi area.
    /// </summary>
    [DataContract]
    public class WifiResponseArea : WifiMessage
    {
        private WifiResponseArea(Hoist.Message first, byte controlByte, WifiArea area)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Area = area;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The configured WiFi area.
        /// </summary>
        public WifiArea Area { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Area: {Area}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageArea)messages[0];
            return new WifiResponseArea(message, message.ControlByte, message.Area);
        }
    }
}
