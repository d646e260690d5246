/*
 * Decodes a Wi-Fi module's TCP-connect reply from raw bytes into a socket type, socket handle,
 * port and IPv4 address, which are exposed as read-only properties. ParseMessage reads fixed byte
 * offsets and passes the values to the private constructor, which is the only way to create an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Valtabex.Message.Enums;

namespace Valtabex.Message.WifiModule
{
    [Obsolete("This class is deprecated. The feature is no longer supported.")]
    public class ConnectTcpResponseMessage : WifiModuleResponseMessage
    {
        ConnectTcpResponseMessage(WifiSocketType wifiSocketType, int socketHandle, int hostPort, IPAddress moduleAddress)
        {
            WifiSocketType = wifiSocketType;
            SocketHandle = socketHandle;
            HostPort = hostPort;
            ModuleAddress = moduleAddress;
        }

        public WifiSocketType WifiSocketType { get; private set; }
        public int SocketHandle { get; private set; }
        public int HostPort { get; private set; }
        public IPAddress ModuleAddress { get; private set; }

        const int SocketTypeLength = 2;
        const int SocketHandleLength = 2;
        const int SocketHandleOffset = 4;
        const int ModulePortOffset = 6;
        const int ModulePortLength = 2;
        /// <summary>
        /// Works out to offset 8, directly after the two-byte port.
        /// </summary>
        const int ModuleIpOffset = ModulePortOffset + ModulePortLength;

        public override string ToString()
        {
            return string.Format("WifiSocketType: {0}, SocketHandle: {1}, HostPort: {2}, ModuleAddress: {3}", WifiSocketType, SocketHandle, HostPort ,ModuleAddress);
        }

        internal static WifiModuleResponseMessage ParseMessage(IEnumerable<byte> message)
        {
            // If the input is already a List it is used as is, since GetRange needs a List.
            var receivedBytes = message as List<byte> ?? message.ToList();

            // BitConverter reads the machine's byte order. A message shorter than 12 bytes makes
            // GetRange throw.
            var socketType = (WifiSocketType)BitConverter.ToInt16(receivedBytes.GetRange(2, SocketTypeLength).ToArray(), 0);
            var socketHandle = BitConverter.ToInt16(receivedBytes.GetRange(SocketHandleOffset, SocketHandleLength).ToArray(), 0);
            // Read as signed 16-bit, so a port above 32767 comes out negative.
            var hostPort = BitConverter.ToInt16(receivedBytes.GetRange(ModulePortOffset, ModulePortLength).ToArray(), 0);
            // Four bytes produce an IPv4 address.
            var ipAddress = new IPAddress(receivedBytes.GetRange(ModuleIpOffset, 4).ToArray());

            return new ConnectTcpResponseMessage(socketType, socketHandle, hostPort, ipAddress);
        }
    }
}
