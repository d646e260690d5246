/*
 * Builds the ASCII DNS lookup command from a URI. It sends only the host part, followed by a fixed
 * second field of 1.
 */
using System;
using System.Text;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class DnsGetMessage : WifiModuleMessage
    {
        const string FormatString = "at+rsi_dnsget={0},{1}\r\n";

        public DnsGetMessage(Uri url)
        {
            Url = url;
        }

        public Uri Url { get; private set; }

        internal override byte[] CreateMessage()
        {
            // Authority keeps a non-default port, so a host with port 8080 is sent as "host:8080".
            // Any path and query are dropped.
            return Encoding.ASCII.GetBytes(string.Format(FormatString, Url.Authority, 1));
        }
    }
}
