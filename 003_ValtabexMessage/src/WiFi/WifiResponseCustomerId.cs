using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Re-assembled answer to a <see cref="WifiMessageCustomerId"/> read: the customer id joined from all received chunks.
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiResponseCustomerId : WifiMessage
    {
        private WifiResponseCustomerId(Hoist.Message first, byte controlByte, string customerId)
            : base(first.DestinationAddress, first.SourceAddress)
        {
            TelegramType = first.TelegramType;
            ControlByte = controlByte;
            CustomerId = customerId;
        }

        /// <summary>
        /// Control byte of the last received chunk.
        /// </summary>
        public byte ControlByte { get; }

        /// <summary>
        /// The customer id.
        /// </summary>
        public string CustomerId { get; }

        public override string ToString() => $"{base.ToString()}, ControlByte: {ControlByte}, CustomerId: {CustomerId}";

        internal static WifiMessage ParseMessage(List<Hoist.Message> messages)
        {
            var chunks = messages.Cast<WifiMessageCustomerId>().ToList();
            return new WifiResponseCustomerId(messages[0], chunks[chunks.Count - 1].ControlByte, string.Concat(chunks.Select(m => m.CustomerId)));
        }
    }
}
