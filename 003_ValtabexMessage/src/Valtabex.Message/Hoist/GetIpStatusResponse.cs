/*
 * Carries the Wi-Fi IP status reply: five addresses for the hoist, host, subnet, gateway and DNS,
 * under MessageWifiIpStatus with a Response telegram type. Building writes a leading 0x80 byte and
 * then the bytes of each address in that order, before calling CreateMessage. Parsing skips the
 * first byte and turns each following group of four bytes into an IPAddress, in the same order.
 * Because every group has a fixed four bytes, only IPv4 addresses round-trip.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetIpStatusResponse : Message
    {
        /// <summary>
        /// Each of the five addresses is read as exactly this many bytes, so the part of the
        /// payload after the leading byte spans 5 × 4 = 20 bytes.
        /// </summary>
        private const int IpAddressByteCount = 4;

        public GetIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IPAddress hoistIpAddress, IPAddress hostIpAddress, IPAddress subnet, IPAddress gatewayAddress, IPAddress dnsAddress)
            : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageWifiIpStatus);
            dataArrayCreator.AddByte(0x80);

            HoistIpAddress = hoistIpAddress;
            // GetAddressBytes yields 16 bytes for an IPv6 address, which the four-byte reads in
            // the parsing constructor would not take in as one address, so IPv4 addresses are
            // expected here. A null address throws at this call.
            dataArrayCreator.AddByteArray(HoistIpAddress.GetAddressBytes());

            HostIpAddress = hostIpAddress;
            dataArrayCreator.AddByteArray(HostIpAddress.GetAddressBytes());

            Subnet = subnet;
            dataArrayCreator.AddByteArray(Subnet.GetAddressBytes());

            GatewayAddress = gatewayAddress;
            dataArrayCreator.AddByteArray(GatewayAddress.GetAddressBytes());

            DnsAddress = dnsAddress;
            dataArrayCreator.AddByteArray(DnsAddress.GetAddressBytes());

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            // Reads and drops the leading 0x80 byte, so that the next read starts at the hoist
            // address.
            dataArrayConsumer.GetByte();
            HoistIpAddress = new IPAddress(dataArrayConsumer.GetByteArray(IpAddressByteCount).ToArray());
            HostIpAddress = new IPAddress(dataArrayConsumer.GetByteArray(IpAddressByteCount).ToArray());
            Subnet = new IPAddress(dataArrayConsumer.GetByteArray(IpAddressByteCount).ToArray());
            GatewayAddress = new IPAddress(dataArrayConsumer.GetByteArray(IpAddressByteCount).ToArray());
            DnsAddress = new IPAddress(dataArrayConsumer.GetByteArray(IpAddressByteCount).ToArray());
        }

        public IPAddress HoistIpAddress { get; }
        public IPAddress HostIpAddress { get; }
        public IPAddress Subnet { get; }
        public IPAddress GatewayAddress { get; }
        public IPAddress DnsAddress { get; }

        public override string ToString()
        {
            return base.ToString() + "; " +
                   $"Hoist: {HoistIpAddress}; " +
                   $"Host: {HostIpAddress}; " +
                   $"Subnet: {Subnet}; " +
                   $"Gateway: {GatewayAddress}; " +
                   $"DNS: {DnsAddress}";
        }
    }
}
