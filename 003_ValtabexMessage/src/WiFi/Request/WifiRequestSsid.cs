/*
 * Builds a single WifiMessageSsid read request from the WiFi source to the hoist, using the
 * inherited MakeControlByte with ControlByte.Read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.WiFi
{
    [DataContract, System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiRequestSsid : WifiMessage, IWifiWriteMessage
    {
        public WifiRequestSsid()
        {
        }

        /// <summary>
        /// This is an explicit interface implementation. WriteMessage can only be called through an
        /// IWifiWriteMessage reference, not on a WifiRequestSsid variable.
        /// </summary>
        IEnumerable<Message.Hoist.Message> IWifiWriteMessage.WriteMessage()
        {
            var wifiMessage = new List<Message.Hoist.Message>();

            wifiMessage.Add(new WifiMessageSsid(DestinationAddress.Hoist, SourceAddress.Wifi,
                MakeControlByte(ControlByte.Read)));

            return wifiMessage;
        }
    }
}
