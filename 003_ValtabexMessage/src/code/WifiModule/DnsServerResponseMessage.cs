/*
 * Parses a DNS server reply into two IPv4 addresses. The primary address is bytes 2–5 and the
 * secondary is bytes 6–9, so a reply needs at least ten bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class DnsServerResponseMessage : WifiModuleResponseMessage
    {
        DnsServerResponseMessage(IPAddress primaryDnsAddress, IPAddress secondaryDnsAddress)
        {
            PrimaryDnsAddress = primaryDnsAddress;
            SecondaryDnsAddress = secondaryDnsAddress;
        }

        public IPAddress PrimaryDnsAddress { get; private set; }
        public IPAddress SecondaryDnsAddress { get; private set; }

        /// <summary>
        /// Each address takes four bytes, which is why the secondary offset is the primary offset
        /// plus four.
        /// </summary>
        const int OffsetPrimaryIp = 2;
        const int OffsetSecondaryIp = 6;

        public override string ToString()
        {
            return string.Format("PrimaryDnsAddress: {0}, SecondaryDnsAddress: {1}", PrimaryDnsAddress, SecondaryDnsAddress);
        }

        internal static WifiModuleResponseMessage ParseMessage(IEnumerable<byte> message)
        {
            var receivedBytes = message as List<byte> ?? message.ToList();

            // GetRange throws ArgumentException if the reply ends before byte 9. Four bytes always
            // give an IPv4 address.
            var primaryDns = new IPAddress(receivedBytes.GetRange(OffsetPrimaryIp, 4).ToArray());
            var secondaryDns = new IPAddress(receivedBytes.GetRange(OffsetSecondaryIp, 4).ToArray());

            return new DnsServerResponseMessage(primaryDns, secondaryDns);
        }
    }
}
