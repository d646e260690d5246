/*
 * The constructor sets the serialized resetConfig flag to true, and ResetConfig exposes it.
 * WriteMessage emits one WifiMessageConfigPassword to the hoist with a Chunk control byte.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Message.WiFi
{
    [DataContract, System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.", false)]
    public class WifiResetConfiguration : WifiMessage, IWifiWriteMessage
    {
        public WifiResetConfiguration()
        {
            resetConfig = true;
        }

        public bool ResetConfig => resetConfig;

        /// <summary>
        /// The field is readonly and set in the constructor, so constructed instances report true.
        /// IsRequired makes DataContractSerializer reject input that lacks this member.
        /// </summary>
        [DataMember(IsRequired = true)] private readonly bool resetConfig;

        public IEnumerable<Message.Hoist.Message> WriteMessage()
        {
            var wifiMessages = new List<Message.Hoist.Message>();
            // The message uses ControlByte.Chunk rather than Read, and the resetConfig value is
            // not used.
            wifiMessages.Add(
                new WifiMessageConfigPassword(DestinationAddress.Hoist, SourceAddress.Wifi,
                    MakeControlByte(ControlByte.Chunk)));

            return wifiMessages;
        }
    }
}
