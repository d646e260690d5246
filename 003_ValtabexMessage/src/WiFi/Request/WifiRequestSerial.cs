/*
 * Requests the hoist serial. WriteMessage returns a new list holding one GetHoistSerialMessage
 * from the WiFi source.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;

namespace Valtabex.Message.WiFi
{
    [DataContract, System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiRequestSerial : WifiMessage, IWifiWriteMessage
    {
        public WifiRequestSerial()
        {
        }

        public IEnumerable<Message.Hoist.Message> WriteMessage()
        {
            // Unlike the other WiFi requests in this document, the destination is
            // ControlUnitAndConnectLift rather than Hoist, and no control byte is passed.
            return new List<Message.Hoist.Message>
            {
                new GetHoistSerialMessage(DestinationAddress.ControlUnitAndConnectLift, SourceAddress.Wifi)
            };
        }
    }
}
