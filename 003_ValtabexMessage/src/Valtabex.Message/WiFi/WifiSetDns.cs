/*
 * Describes the DNS setup as two addresses plus two mode flags and turns it into a sequence of
 * WifiMessageDns write requests from Chpud to SgcMmi. Each request's control byte flags say which
 * setting it carries. The constructor forbids turning on DHCP DNS and no-DNS together.
 * WriteMessage picks the messages from the flags and skips any address equal to IPAddress.None.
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
    public class WifiSetDns : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly IPAddress dnsAddressOne;

        [DataMember(IsRequired = true)]
        private readonly IPAddress dnsAddressTwo;

        /// <summary>
        /// When true, WriteMessage sends the DHCP request alone for the addresses and ignores both
        /// stored addresses.
        /// </summary>
        [DataMember(IsRequired = true)]
        private readonly bool dhcpDns;

        /// <summary>
        /// When true, WriteMessage adds a DnsNone message first, and the address messages may still
        /// follow it.
        /// </summary>
        [DataMember(IsRequired = true)]
        private readonly bool noDns;

        public WifiSetDns(IPAddress dnsAddressOne, IPAddress dnsAddressTwo, bool dhcpDns, bool noDns)
        {
            // Both addresses are required even in DHCP or no-DNS mode. IPAddress.None marks a slot
            // that WriteMessage skips.
            this.dnsAddressOne = Preconditions.CheckNotNull(dnsAddressOne, "dnsAddressOne");
            this.dnsAddressTwo = Preconditions.CheckNotNull(dnsAddressTwo, "dnsAddressTwo");
            this.dhcpDns = dhcpDns;
            this.noDns = noDns;
            // The fields are set before this check, but a throwing constructor returns no object.
            // Data[0] = 2005 marks this combination.
            if (dhcpDns && noDns)
            {
                throw new System.ApplicationException() { Data = { { 0, 2005 } } };
            }
        }

        public IPAddress DnsAddressOne
        {
            get { return dnsAddressOne; }
        }

        public IPAddress DnsAddressTwo
        {
            get { return dnsAddressTwo; }
        }

        public bool DhcpDns
        {
            get { return dhcpDns; }
        }

        public bool NoDns
        {
            get { return noDns; }
        }

        public override string ToString()
        {
            return string.Format("DnsAddressOne: {0}, DnsAddressTwo: {1}, DhcpDns: {2}, NoDns: {3}", DnsAddressOne,
                DnsAddressTwo, DhcpDns, NoDns);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>();
            if (NoDns)
            {
                message.Add(new WifiMessageDns(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.DnsNone)));
            }
            if (DhcpDns)
            {
                message.Add(new WifiMessageDns(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.DnsDhcp, ControlByte.Last),
                    IPAddress.Any.ToString()));
            }
            else
            {
                // Example: two real addresses give two messages, the first flagged DnsAddressOne
                // and the second flagged DnsAddressTwo plus Last. If both addresses equal
                // IPAddress.None and NoDns is false, the list comes back empty.
                if (!DnsAddressOne.Equals(IPAddress.None))
                {
                    message.Add(new WifiMessageDns(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                        MakeControlByte(ControlByte.Write, ControlByte.DnsAddressOne),
                        DnsAddressOne.ToString()));
                }
                if (!DnsAddressTwo.Equals(IPAddress.None))
                {
                    message.Add(new WifiMessageDns(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                        MakeControlByte(ControlByte.Write, ControlByte.DnsAddressTwo, ControlByte.Last),
                        DnsAddressTwo.ToString()));
                }
            }
            return message;
        }
    }
}
