/*
 * Produces one LogLiftMessage sent from the WiFi source to the hoist. All three of its numeric
 * arguments are zero, and a fresh list is returned on each call.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Message.WiFi
{
    [DataContract, System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiRequestFakeLog : WifiMessage, IWifiWriteMessage
    {
        public WifiRequestFakeLog()
        {
        }

        public IEnumerable<Message.Hoist.Message> WriteMessage()
        {
            // The zeros are passed to LogLiftMessage as they stand. Unlike the read requests, no
            // control byte is built here.
            return new List<Message.Hoist.Message>
            {
                new LogLiftMessage(DestinationAddress.Hoist, SourceAddress.Wifi, 0, 0, 0)
            };
        }
    }
}
