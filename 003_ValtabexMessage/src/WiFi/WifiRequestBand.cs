/*
 * Builds a band read request: WriteMessage, reached through IWifiWriteMessage, returns a fresh
 * one-item list holding a WifiMessageBand sent from Hospital to Master, with a control byte made
 * from ControlByte.Read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.WiFi
{
    /// <summary>
    /// Public namespace for this library only!
    /// </summary>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiRequestBand : WifiMessage, IWifiWriteMessage
    {
        /// <summary>
        /// Create an object of type WifiRequestBand
        /// </summary>
        public WifiRequestBand()
        {
        }

        /// <summary>
        /// Because this is an explicit interface implementation, it can be called only through an
        /// IWifiWriteMessage reference.
        /// </summary>
        IEnumerable<Message.Hoist.Message> IWifiWriteMessage.WriteMessage()
        {
            var messages = new List<Message.Hoist.Message>();
            messages.Add(new WifiMessageBand(DestinationAddress.Master, SourceAddress.Hospital, MakeControlByte(ControlByte.Read)));
            return messages;
        }
    }
}
