using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System;

namespace Workbench.Core
{
    /// <summary>
    /// Sends one client request to a public NTP pool host. Any DNS, socket or timeout failure comes
    /// out as an exception, so the result is never null.
    /// </summary>
    public static class OnlineTimeHelper
    {
        /// <summary>
        /// Fetches the current UTC time from an NTP server.
        /// </summary>
        /// <returns>DateTime in UTC.</returns>
        public static async Task<DateTime?> GetUtcDateTimeAsync()
        {
            // NTP protocol constants
            const int ntpPort = 123;
            const int ntpDataLength = 48;
            byte[] ntpData = new byte[ntpDataLength];
            ntpData[0] = 0x1B; // LI, Version, Mode: Version number: 3, Mode: 3 (Client)

            // Resolve DNS to find the server
            IPEndPoint ipEndPoint = new IPEndPoint(Dns.GetHostEntry("pool.ntp.org").AddressList[0], ntpPort);

            // Create UDP socket
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(ipEndPoint);
                // Receive blocks for at most 3 seconds and then throws a SocketException.
                socket.ReceiveTimeout = 3000;
                socket.Send(ntpData);
                socket.Receive(ntpData);
                socket.Close();
            }

            // Extract the transmit timestamp
            // NTP timestamps are 64-bit, starting at byte 40
            ulong intPart = ((ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 | (ulong)ntpData[42] << 8 | ntpData[43]);
            // Both fields are big-endian 32-bit values: whole seconds since the NTP epoch, and a
            // fraction of 2^32. For example, fractPart 0x80000000 adds 0x80000000 * 1000 / 2^32 =
            // 500 ms.
            ulong fractPart = ((ulong)ntpData[44] << 24 | (ulong)ntpData[45] << 16 | (ulong)ntpData[46] << 8 | ntpData[47]);

            // Convert NTP timestamp to milliseconds
            ulong milliseconds = (intPart * 1000) + (fractPart * 1000 / 0x100000000L);

            // Convert to DateTime
            DateTime time = new DateTime(1900, 1, 1).AddMilliseconds((long)milliseconds);

            return DateTime.SpecifyKind(time, DateTimeKind.Utc);
        }
    }
}
