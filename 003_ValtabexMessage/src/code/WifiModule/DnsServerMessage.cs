/*
 * Builds the ASCII command that sets the DNS mode and the primary and secondary servers. The
 * mode-only constructor leaves both servers null. CreateMessage then sends "0" in their place, so
 * the command always has three fields.
 */
using System;
using System.Net;
using System.Text;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class DnsServerMessage : WifiModuleMessage
    {
        const string FormatString = "at+rsi_dnsserver={0},{1},{2}\r\n";

        public DnsServerMessage(DnsMode dnsMode, IPAddress primaryDns, IPAddress secondaryDns)
        {
            DnsMode = dnsMode;
            PrimaryDns = primaryDns;
            SecondaryDns = secondaryDns;
        }

        public DnsServerMessage(DnsMode dnsMode)
        {
            DnsMode = dnsMode;
        }

        public DnsMode DnsMode { get; private set; }

        public IPAddress PrimaryDns { get; private set; }

        public IPAddress SecondaryDns { get; private set; }

        internal override byte[] CreateMessage()
        {
            // Servers are written in IPAddress string form. A missing server becomes "0", so the
            // field count never changes.
            var primaryDns = PrimaryDns != null ? PrimaryDns.ToString() : "0";
            var secondaryDns = SecondaryDns != null ? SecondaryDns.ToString() : "0";

            // The mode is sent as its numeric value. For example, a mode whose value is 1 with no
            // servers gives "at+rsi_dnsserver=1,0,0" followed by CR LF.
            return Encoding.ASCII.GetBytes(string.Format(FormatString, (byte) DnsMode, primaryDns, secondaryDns));
        }
    }
}
