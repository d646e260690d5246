/*
 * Wraps a WifiArea value as a write request. WriteMessage turns it into a single WifiMessageArea
 * sent from Chpud to SgcMmi, with the control byte built by the base class's MakeControlByte from
 * the Write flag.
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
    public class WifiSetArea : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly WifiArea area;

        /// <summary>
        /// Leaves area at its default WifiArea value, and because the field is readonly nothing in
        /// this class can change it afterward.
        /// </summary>
        public WifiSetArea() { }

        public WifiSetArea(WifiArea area)
        {
            this.area = area;
        }

        public WifiArea Area
        {
            get { return area; }
        }

        /// <summary>
        /// Explicit interface implementation, so callers can reach WriteMessage only through an
        /// IWifiWriteMessage reference.
        /// </summary>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>() {
                new WifiMessageArea(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), Area)
                };
            return message;
        }        
    }
}
