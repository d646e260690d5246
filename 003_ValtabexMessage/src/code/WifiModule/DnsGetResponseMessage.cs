/*
 * Parses a DNS lookup reply into at most ten IPv4 addresses. A two-byte count sits at offset 2,
 * and the addresses follow from offset 4 at four bytes each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class DnsGetResponseMessage : WifiModuleResponseMessage
    {
        DnsGetResponseMessage(IEnumerable<IPAddress> ipAddresses)
        {
            IpAddresses = ipAddresses;
        }

        /// <summary>
        /// The url realted to the response.
        /// </summary>
        public Uri HostUrl { get; set; }

        public IEnumerable<IPAddress> IpAddresses { get; private set; }

        const int CountLength = 2;
        const int CountOffset = 2;
        const int IpAddressOffset = 4;

        public override string ToString()
        {
            return string.Format("IpAddresses: {0}", string.Join(",",  IpAddresses));
        }

        internal static WifiModuleResponseMessage ParseMessage(IEnumerable<byte> message)
        {
            var receivedBytes = message as List<byte> ?? message.ToList();

            var ipAddresses = new List<IPAddress>();
            // BitConverter reads bytes 2 and 3 in the host's byte order. On a little-endian
            // machine, bytes 02 00 mean a count of 2.
            var addressCount = BitConverter.ToUInt16(receivedBytes.GetRange(CountOffset, CountLength).ToArray(), 0);

            // The cap bounds the read at byte 43. A reply that is shorter than its capped count
            // needs still throws ArgumentException from GetRange.
            if (addressCount > 10 /*max parsable addresses*/)
            {
                /* Set count to 10 */
                addressCount = 10;
            }

            for (var i = 0; i < addressCount; i++)
            {
                // Address i starts at 4 + 4i. With a count of 2, addresses are read from bytes 4–7
                // and 8–11.
                var offset = (4)*i + IpAddressOffset;
                ipAddresses.Add(new IPAddress(receivedBytes.GetRange(offset, 4).ToArray()));
            }

            return new DnsGetResponseMessage(ipAddresses);
        }
    }
}
