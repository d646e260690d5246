/*
 * Holds a WifiBand choice and turns it into one WifiMessageBand write request from Chpud to
 * SgcMmi, flagged with the Write control byte. ToString renders the band by its enum member name.
 */
namespace Valtabex.Message.WiFi
{

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Enums;
    using Hoist;
    using Util;
    

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetBand : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly WifiBand band;

        public WifiSetBand(WifiBand band)
        {
            this.band = band;
        }

        public WifiBand Band
        {
            get { return band; }
        }

        public override string ToString()
        {
            // Enum.GetName returns null for a value with no named member, and concatenating null
            // adds nothing, so such a band prints as the bare "Band: " label.
            return "Band: " + System.Enum.GetName(Band.GetType(), Band);
        }

        /// <summary>
        /// Explicit interface implementation, so callers can reach WriteMessage only through an
        /// IWifiWriteMessage reference.
        /// </summary>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>() {
                new WifiMessageBand(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), Band)
                };
            return message;
        }
    }
}
