/*
 * Builds a read request from the WiFi source to the hoist. WriteMessage returns a list holding one
 * WifiMessageCustomerId, and its control byte comes from the inherited MakeControlByte with
 * ControlByte.Read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.WiFi
{
    [DataContract, System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiRequestCustomerId : WifiMessage, IWifiWriteMessage
    {
        public WifiRequestCustomerId()
        {
        }

        /// <summary>
        /// Each call builds a new list, so a caller can change the result without affecting later
        /// calls.
        /// </summary>
        public IEnumerable<Message.Hoist.Message> WriteMessage()
        {
            var wifiMessages = new List<Message.Hoist.Message>();

            wifiMessages.Add(
                new WifiMessageCustomerId(DestinationAddress.Hoist, SourceAddress.Wifi,
                    MakeControlByte(ControlByte.Read)));

            return wifiMessages;
        }
    }
}
