using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageGateway"/> read: the gateway address joined from all received chunks.
    /// </summary>
    [DataContract]
    public class WifiResponseGateway : WifiMessage
    {
        private WifiResponseGateway(Hoist.Message first, byte controlByte, string gateway)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Gateway = gateway;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The gateway address.
        /// </summary>
        public string Gateway { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Gateway: {Gateway}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageGateway>().ToList();
            return new WifiResponseGateway(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Gateway)));
        }
    }
}
