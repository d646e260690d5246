/*
 * Encodes and decodes the MESS_WIFI_IP_STATUS reply. The payload is a leading byte, then five
 * 4-byte addresses (hoist, host, subnet, gateway, DNS) and then three flags (WiFi, internet,
 * cloud). The building constructor writes 0x80 as the leading byte and appends each address's
 * GetAddressBytes. The parsing constructor reads the leading byte, rebuilds each address from 4
 * bytes and reads the three bools. Both constructors must keep the same field order.
 */
using System.Linq;
using System.Collections.Generic;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;
using System.Net;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class GetIpStatusResponse : Message
    {        
        /// <summary>
        /// The parser takes exactly 4 bytes per address, so addresses are handled as IPv4. An IPv6
        /// address would write 16 bytes through GetAddressBytes and shift every later field.
        /// </summary>
        const int IpAddressByteCount = 4;
        public GetIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, 
        IPAddress hoistIpAddress, IPAddress hostIpAddress, IPAddress subnet, IPAddress gatewayAddress, 
        IPAddress dnsAddress, bool connectedToWiFi, bool connectedToInternet, bool connectedToCloud) : 
        base(destinationAddress, sourceAddress) {
            var data = new DataArrayCreator(MessageType.MESS_WIFI_IP_STATUS);
            // The leading byte comes before the addresses; the parsing constructor consumes it
            // first.
            data.AddByte(0x80);
            HoistIpAddress = hoistIpAddress;
            // The order of these AddByteArray calls fixes the wire layout: hoist, host, subnet,
            // gateway, DNS, each 4 bytes for IPv4, so 20 bytes in total.
            data.AddByteArray(HoistIpAddress.GetAddressBytes());
            HostIpAddress = hostIpAddress;
            data.AddByteArray(HostIpAddress.GetAddressBytes());
            Subnet = subnet;
            data.AddByteArray(Subnet.GetAddressBytes());
            GatewayAddress = gatewayAddress;
            data.AddByteArray(GatewayAddress.GetAddressBytes());
            DnsAddress = dnsAddress;
            data.AddByteArray(DnsAddress.GetAddressBytes());
            ConnectedToWiFi = connectedToWiFi;
            // The three flags follow the addresses in the order WiFi, internet, cloud; the parser
            // reads them in the same order.
            data.AddBool(connectedToWiFi);
            ConnectedToInternet = connectedToInternet;
            data.AddBool(connectedToInternet);
            ConnectedToCloud = connectedToCloud;
            data.AddBool(connectedToCloud);

            DataBytes = data.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        } 

        public GetIpStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
        : base(destinationAddress, sourceAddress) {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // This byte is read only to move the consumer past it. Its value is not stored, so the
            // address fields start at the right offset.
            var ipAccessControl = consumer.GetByte();
            // ToArray turns the consumed bytes into the byte array that the IPAddress constructor
            // needs; four bytes yield an IPv4 address.
            HoistIpAddress = new IPAddress(consumer.GetByteArray(IpAddressByteCount).ToArray());
            HostIpAddress = new IPAddress(consumer.GetByteArray(IpAddressByteCount).ToArray());
            Subnet = new IPAddress(consumer.GetByteArray(IpAddressByteCount).ToArray());
            GatewayAddress = new IPAddress(consumer.GetByteArray(IpAddressByteCount).ToArray());
            DnsAddress = new IPAddress(consumer.GetByteArray(IpAddressByteCount).ToArray());
            ConnectedToWiFi = consumer.GetBool();
            ConnectedToInternet = consumer.GetBool();
            ConnectedToCloud = consumer.GetBool();
        }

        /// <summary>
        /// These are get-only auto-properties, so they can be set only in the constructors and stay
        /// fixed for the life of the message.
        /// </summary>
        public IPAddress HoistIpAddress {get;}
        public IPAddress HostIpAddress {get;}
        public IPAddress Subnet {get;}
        public IPAddress GatewayAddress {get;}
        public IPAddress DnsAddress {get;}
        public bool ConnectedToWiFi {get;}
        public bool ConnectedToInternet {get;}
        public bool ConnectedToCloud {get;}

        /// <inheritdoc />
        public override string ToString()
        {
            // Produces a semicolon-separated list of all eight fields, appended to the base text.
            return base.ToString() + "; " +
                $"Hoist: {HoistIpAddress}; " +                
                $"Host: {HostIpAddress}; " +
                $"Subnet: {Subnet}; " +
                $"Gateway: {GatewayAddress}; " +
                $"DNS: {DnsAddress}; " +
                $"Connected To WiFI: {ConnectedToWiFi}; " +
                $"Connected To Internet: {ConnectedToInternet}; " +
                $"Connected To Cloud: {ConnectedToCloud}";
        }
    }
}
