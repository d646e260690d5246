/*
 * Holds a gateway address and sends its IPAddress.ToString text in one WifiMessageGateway write
 * request from Chpud to SgcMmi, flagged with the Write control byte.
 */
namespace Valtabex.Message.WiFi
{

    using System.Collections.Generic;
    using System.Net;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;
    
    [DataContract] 
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetGateway : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly IPAddress gateway;

        public WifiSetGateway(IPAddress gateway)
        {
            // No check runs beyond the null check, so IPAddress.None or an IPv6 address is stored
            // and sent as given.
            this.gateway = Preconditions.CheckNotNull(gateway, "gateway");
        }

        public IPAddress Gateway
        {
            get { return gateway; }
        }

        public override string ToString()
        {
            return string.Format("Gateway: {0}", Gateway);
        }

        /// <summary>
        /// The address goes out as its ToString text, so an IPv6 gateway yields colon-separated hex
        /// rather than dotted decimal.
        /// </summary>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>() {
                new WifiMessageGateway(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), Gateway.ToString())
                };
            return message;
        }
    }
}
