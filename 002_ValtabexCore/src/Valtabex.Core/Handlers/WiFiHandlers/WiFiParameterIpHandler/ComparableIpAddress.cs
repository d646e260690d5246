/*
 * Gives IP addresses an ordering by adding IComparable to IPAddress.
 */
using System;
using System.Net;

namespace Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler
{
    public class ComparableIpAddress : IPAddress, IComparable
    {
        public ComparableIpAddress(IPAddress address) : base(address.GetAddressBytes())
        {
        }

        public ComparableIpAddress(byte[] address) : base(address)
        {
        }

        public ComparableIpAddress(byte[] address, long scopeid) : base(address, scopeid)
        {
        }

        public ComparableIpAddress(long newAddress) : base(newAddress)
        {
        }

        public int CompareTo(object obj)
        {
            return String.CompareOrdinal(ToString(), obj.ToString());
        }
    }
}
