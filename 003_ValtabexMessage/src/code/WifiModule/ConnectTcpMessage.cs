/*
 * Builds the ASCII command that opens a TCP connection. The fields are the remote address in its
 * string form, the given remote port, and a fixed 5000 as the third field.
 */
using System;
using System.Net;
using System.Text;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class ConnectTcpMessage : WifiModuleMessage
    {
        const string FormatString = "at+rsi_tcp={0},{1},{2}\r\n";
        /// <summary>
        /// Always sent as the third field, whatever port the caller gives.
        /// </summary>
        const int HostPortNumber = 5000;

        public ConnectTcpMessage(IPAddress ipAddress, int portNumber)
        {
            IpAddress = ipAddress;
            PortNumber = portNumber;
        }

        public IPAddress IpAddress { get; private set; }
        public int PortNumber { get; private set; }

        internal override byte[] CreateMessage()
        {
            // For example, remote port 80 gives "at+rsi_tcp=<address>,80,5000" followed by CR LF.
            return Encoding.ASCII.GetBytes(string.Format(FormatString, IpAddress, PortNumber, HostPortNumber));
        }
    }
}
