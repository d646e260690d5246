using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageBand"/> read: the configured WiFi band.
    /// </summary>
    [DataContract]
    public class WifiResponseBand : WifiMessage
    {
        private WifiResponseBand(Hoist.Message first, byte controlByte, WifiBand band)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Band = band;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The configured WiFi band.
        /// </summary>
        public WifiBand Band { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Band: {Band}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageBand)messages[0];
            return new WifiResponseBand(message, message.ControlByte, message.Band);
        }
    }
}
