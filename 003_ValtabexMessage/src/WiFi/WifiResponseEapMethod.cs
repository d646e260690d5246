using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Answer to a <see cref="WifiMessageEap"/> read: the configured EAP method.
    /// </summary>
    [DataContract]
    public class WifiResponseEapMethod : WifiMessage
    {
        private WifiResponseEapMethod(Hoist.Message first, byte controlByte, EapMethod eapMethod)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            EapMethod = eapMethod;
        }

        /// <summary>
        /// Control byte of the received message.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The configured EAP method.
        /// </summary>
        public EapMethod EapMethod { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, EapMethod: {EapMethod}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var message = (WifiMessageEap)messages[0];
            return new WifiResponseEapMethod(message, message.ControlByte, message.EapMethod);
        }
    }
}
