using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageSubnet"/> read: the subnet mask joined from all received chunks.
    /// </summary>
    [DataContract]
    public class WifiResponseSubnet : WifiMessage
    {
        private WifiResponseSubnet(Hoist.Message first, byte controlByte, string subnet)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            Subnet = subnet;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The subnet mask.
        /// </summary>
        public string Subnet { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, Subnet: {Subnet}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageSubnet>().ToList();
            return new WifiResponseSubnet(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.Subnet)));
        }
    }
}
