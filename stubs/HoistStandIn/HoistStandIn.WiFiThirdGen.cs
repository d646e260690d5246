// Stand-in for the hoist (a device that cannot be had here): the answers of the ThirdGen communication module
// (Master_Comm_Module) to the Wi-Fi configuration telegrams as Core's CommModule sends them: a read (control
// byte bit 7 set) is answered with the value or string telegram, a string in chunks of at most 23 bytes (the chunk length
// in the control byte's low bits, the last one flagged Last); a write is acknowledged with WifiMessageResponse. And the
// status the Wi-Fi screen polls: MAC address, module status (type, firmware), IP status and the access point found.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.HoistParser;
using Valtabex.Message.WiFi;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private const byte WiFiRead = 0x80, WiFiLast = 0x40, WiFiDnsAuto = 0x20, WiFiDnsSkip = 0x10, WiFiDnsOne = 0x08, WiFiDnsTwo = 0x04;
        private const int WiFiStringChunkLength = 23;
        private const int WiFiStringStart = 3; // in the data bytes: length, type, control byte, then the chunk

        private static Message AnswerWiFiThirdGen(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            if (request.DestinationAddress != DestinationAddress.Master_Comm_Module)
            {
                return null;
            }

            var s = standIn.State;
            switch (request)
            {
                case WifiMessageSsid m:
                    return ThirdGenWiFiString(standIn, m, from, m.ControlByte, () => s.WiFiSsid, v => s.WiFiSsid = v, (c, v) => new WifiMessageSsid(Pc, from, c, v));
                case WifiMessageWpaPsk m:
                    return ThirdGenWiFiString(standIn, m, from, m.ControlByte, () => s.WiFiWpaPsk, v => s.WiFiWpaPsk = v, (c, v) => new WifiMessageWpaPsk(Pc, from, c, v));
                case WifiMessageEapUsername m:
                    return ThirdGenWiFiString(standIn, m, from, m.ControlByte, () => s.WiFiEapUsername, v => s.WiFiEapUsername = v, (c, v) => new WifiMessageEapUsername(Pc, from, c, v));
                case WifiMessageEapPassword m:
                    return ThirdGenWiFiString(standIn, m, from, m.ControlByte, () => s.WiFiEapPassword, v => s.WiFiEapPassword = v, (c, v) => new WifiMessageEapPassword(Pc, from, c, v));
                case WifiMessageHostUrl m:
                    return ThirdGenWiFiString(standIn, m, from, m.ControlByte, () => s.WiFiHostName, v => s.WiFiHostName = v, (c, v) => new WifiMessageHostUrl(Pc, from, c, v));

                case WifiMessageProtection m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageProtection(Pc, from, WiFiRead, (ProtectionMode)s.WiFiSecurityMode);
                case WifiMessageProtection m:
                    s.WiFiSecurityMode = (WifiSecurityMode)m.Protection;
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageEap m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageEap(Pc, from, WiFiRead, (EapMethod)s.WiFiEapMethod);
                case WifiMessageEap m:
                    s.WiFiEapMethod = (WifiEapMethod)m.EapMethod;
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageBand m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageBand(Pc, from, WiFiRead, s.WiFiBand);
                case WifiMessageBand m:
                    s.WiFiBand = m.Band;
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageHostPort m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageHostPort(Pc, from, WiFiRead, s.WiFiHostPort);
                case WifiMessageHostPort m:
                    s.WiFiHostPort = m.PortNumber;
                    return new WifiMessageResponse(Pc, from);

                case WifiMessageIp m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageIp(Pc, from, WiFiRead, new IPAddress(s.WiFiIp).ToString());
                case WifiMessageIp m:
                    s.WiFiIp = IPAddress.Parse(m.Ip).GetAddressBytes();
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageSubnet m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageSubnet(Pc, from, WiFiRead, new IPAddress(s.WiFiNetmask).ToString());
                case WifiMessageSubnet m:
                    s.WiFiNetmask = IPAddress.Parse(m.Subnet).GetAddressBytes();
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageGateway m when (m.ControlByte & WiFiRead) != 0:
                    return new WifiMessageGateway(Pc, from, WiFiRead, new IPAddress(s.WiFiGateway).ToString());
                case WifiMessageGateway m:
                    s.WiFiGateway = IPAddress.Parse(m.Gateway).GetAddressBytes();
                    return new WifiMessageResponse(Pc, from);
                case WifiMessageDns m:
                    return ThirdGenWiFiDns(s, (byte)m.ControlByte, m.Dns, from);

                // The status the screen polls
                case WifiMessageMacAddress _:
                    return new ThirdGenWiFiMacAddress(from, s.WiFiMacAddress);
                case GetWiFiStatusMessageGen3 _:
                    return new GetWiFiStatusResponseGen3(Pc, from, WiFiModuleCommand.READY, WiFiModuleCommand.NONE, s.WiFiLastErrorCode,
                        WiFiModuleCommand.NONE, s.WiFiModuleType, s.WiFiFirmwareVersion);
                case GetIpStatusMessage _:
                    return new GetIpStatusResponse(Pc, from, new IPAddress(s.WiFiLeasedIp), new IPAddress(0), new IPAddress(s.WiFiNetmask),
                        new IPAddress(s.WiFiGateway), new IPAddress(s.WiFiPreferredDns), s.WiFiConnected, s.WiFiInternetConnected, s.WiFiCloudConnected);
                case GetWiFiInfoMessage _:
                    return new GetWiFiInfoResponse(Pc, from, s.WiFiRssi, ThirdGenSecurityMode(s.WiFiSecurityMode), s.WiFiBand, s.WiFiChannel,
                        new PhysicalAddress(s.WiFiApMacAddress));
            }

            return null;
        }

        private static SecurityMode ThirdGenSecurityMode(WifiSecurityMode mode) => mode switch
        {
            WifiSecurityMode.OPEN => SecurityMode.Open,
            WifiSecurityMode.WPA => SecurityMode.Wpa,
            WifiSecurityMode.WPA2 => SecurityMode.Wpa2,
            WifiSecurityMode.WPA_EAP => SecurityMode.WpaEnterprise,
            WifiSecurityMode.WPA2_EAP => SecurityMode.Wpa2Enterprise,
            _ => SecurityMode.Wep,
        };

        // The DNS telegram: the control byte names the address (DnsOne / DnsTwo) or sets the mode (DnsAuto, DnsSkip);
        // writing an address makes the mode manual, and a read answer carries DnsAuto while the mode is automatic.
        private static Message ThirdGenWiFiDns(HoistState s, byte control, string dns, SourceAddress from)
        {
            var two = (control & WiFiDnsTwo) != 0;
            if ((control & WiFiRead) != 0)
            {
                var address = new IPAddress(two ? s.WiFiAlternativeDns : s.WiFiPreferredDns).ToString();
                return new WifiMessageDns(Pc, from, (byte)(WiFiRead | (control & (WiFiDnsOne | WiFiDnsTwo)) | (s.WiFiDnsMode == 0 ? WiFiDnsAuto : 0)), address);
            }

            if ((control & WiFiDnsAuto) != 0)
            {
                s.WiFiDnsMode = 0;
            }
            else if ((control & WiFiDnsSkip) != 0)
            {
                s.WiFiDnsMode = 2;
            }
            else
            {
                s.WiFiDnsMode = 1;
                if (two) s.WiFiAlternativeDns = IPAddress.Parse(dns).GetAddressBytes();
                else s.WiFiPreferredDns = IPAddress.Parse(dns).GetAddressBytes();
            }

            return new WifiMessageResponse(Pc, from);
        }

        // A configuration string: a read is answered with the string in chunks (all but the last sent at once, the last
        // returned); a written chunk (its length in the control byte's low bits) is kept until the one flagged Last.
        private static Message ThirdGenWiFiString(HoistStandIn standIn, Message request, SourceAddress from, byte control, Func<string> get, Action<string> set,
            Func<byte, string, Message> chunkMessage)
        {
            if ((control & WiFiRead) != 0)
            {
                var bytes = Encoding.UTF8.GetBytes(get() ?? string.Empty);
                var count = Math.Max(1, (bytes.Length + WiFiStringChunkLength - 1) / WiFiStringChunkLength);
                for (var i = 0; i < count; i++)
                {
                    var chunk = bytes.Skip(i * WiFiStringChunkLength).Take(WiFiStringChunkLength).ToArray();
                    var answer = chunkMessage((byte)(WiFiRead | (i == count - 1 ? WiFiLast : 0) | chunk.Length), Encoding.UTF8.GetString(chunk));
                    if (i == count - 1)
                    {
                        return answer;
                    }

                    standIn.parser.Send(answer);
                }
            }

            var type = request.DataBytes.ElementAt(1);
            var written = request.DataBytes.Skip(WiFiStringStart).Take(WifiMessage.MessageLength(control));
            var sofar = standIn.State.WiFiThirdGenChunks.TryGetValue(type, out var part) ? part : new byte[0];
            standIn.State.WiFiThirdGenChunks[type] = sofar.Concat(written).ToArray();
            if ((control & WiFiLast) != 0)
            {
                set(Encoding.UTF8.GetString(standIn.State.WiFiThirdGenChunks[type]));
                standIn.State.WiFiThirdGenChunks.Remove(type);
            }

            return new WifiMessageResponse(Pc, from);
        }

        // The answer to a MAC address read: the control byte, then the 6 bytes of the address.
        // (WifiMessageMacAddress has no constructor that carries the address.)
        private sealed class ThirdGenWiFiMacAddress : Message
        {
            public ThirdGenWiFiMacAddress(SourceAddress from, byte[] macAddress)
                : base(Pc, from)
            {
                TelegramType = TelegramType.Normal;
                var data = new DataArrayCreator(MessageType.MESS_WIFI_MAC_ADDRESS);
                data.AddByte(WiFiRead);
                data.AddByteArray(macAddress);
                DataBytes = data.DataBytes;
                CreateMessage();
            }
        }
    }
}
