/*
 * Holds the host IP address and sends its text form in one WifiMessageHostIp write request from
 * Chpud to SgcMmi, flagged with the Write control byte.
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
    public class WifiSetHostIp : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly IPAddress hostIpAddress;

        public WifiSetHostIp(IPAddress hostIpAddress)
        {
            // Only a non-null address is required here, and neither its family nor its value is
            // checked.
            this.hostIpAddress = Preconditions.CheckNotNull(hostIpAddress, "hostIpAddress");
        }

        public IPAddress HostIpAddress
        {
            get { return hostIpAddress; }
        }

        public override string ToString()
        {
            return string.Format("HostIpAddress: {0}", HostIpAddress);
        }

        /// <summary>
        /// The address leaves as text through ToString, so an IPv4 host becomes dotted decimal and
        /// an IPv6 host becomes colon-separated hex.
        /// </summary>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>() {
                new WifiMessageHostIp(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), HostIpAddress.ToString())
                };
            return message;
        }
    }
}
