// Stand-in for the hoist (a device that cannot be had here): the answers to the Wi-Fi requests: the MPC's
// configuration strings (in chunks), security mode, band, EAP method, IP settings, client ports, Wi-Fi event log, the Wi-Fi
// module's firmware version and the status the screen polls (MAC address, Wi-Fi status, IP status, access point); the ThirdGen communication module's answers
// are in HoistStandIn.WiFiThirdGen.cs. Each Set* changes the state, so a later Get* reads it back.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.HelperClasses;
using Mpc = Valtabex.Message.Hoist.Mpc;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private const int MpcChunkLength = 21;
        private const int MpcNumberPosition = 3; // in the data bytes, after the telegram header (as Core reads them)
        private const uint NoLogId = uint.MaxValue;
        private const int MpcWiFiVersionLength = 20;

        private static Message AnswerWiFi(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            switch (request)
            {
                // MPC
                case Mpc.GetWifiSecurityModeMessage _:
                    return new Mpc.GetWifiSecurityModeResponse(Pc, from, s.WiFiSecurityMode);
                case Mpc.SetWifiSecurityModeMessage m:
                    s.WiFiSecurityMode = m.Mode;
                    return new Mpc.SetWifiSecurityModeResponse(Pc, from, s.WiFiSecurityMode);
                case Mpc.GetWifiBandMessage _:
                    return new Mpc.GetWifiBandResponse(Pc, from, s.WiFiBand);
                case Mpc.SetWifiBandMessage m:
                    s.WiFiBand = m.Band;
                    return new Mpc.SetWifiBandResponse(Pc, from, s.WiFiBand);
                case Mpc.GetWifiEapMethodMessage _:
                    return new Mpc.GetWifiEapMethodResponse(Pc, from, s.WiFiEapMethod);
                case Mpc.SetWifiEapMethodMessage m:
                    s.WiFiEapMethod = m.MethodType;
                    return new Mpc.SetWifiEapMethodResponse(Pc, from, s.WiFiEapMethod);
                case Mpc.GetWifiIpSettingsMessage _:
                    return new Mpc.GetWifiIpSettingsResponse(Pc, from, MpcIpSettings(s));
                case Mpc.SetWifiIpSettingsMessage m:
                    (s.WiFiDhcp, s.WiFiIp, s.WiFiNetmask, s.WiFiGateway, s.WiFiPreferredDns, s.WiFiAlternativeDns) =
                        (m.Ip.DhcpEnabled, m.Ip.Address, m.Ip.Netmask, m.Ip.Gateway, m.Ip.PreferredDns, m.Ip.AlternativeDns);
                    return new Mpc.SetWifiIpSettingsResponse(Pc, from, MpcIpSettings(s));
                case Mpc.GetWifiClientPortsMessage _:
                    return new Mpc.GetWifiClientPortsResponse(Pc, from, s.WiFiClientBasePort, s.WiFiClientPortRange);
                case Mpc.SetWifiClientPortsMessage m:
                    (s.WiFiClientBasePort, s.WiFiClientPortRange) = (m.Base, m.Range);
                    return new Mpc.SetWifiClientPortsResponse(Pc, from, s.WiFiClientBasePort, s.WiFiClientPortRange);
                case Mpc.SetWifiInactiveMessage _:
                    return new Mpc.SetWifiInactiveResponse(Pc, from);
                case Mpc.RebootMessage _:
                    return new Mpc.RebootResponse(Pc, from);
                case Mpc.GetLogWifiErrorMessage m:
                    return MpcWiFiLog(s, m, from);
                case Mpc.GetWifiFirmwareVersionMessage _:
                    return new Mpc.GetWifiFirmwareVersionResponse(Pc, from, s.WiFiFirmwareVersion.PadRight(MpcWiFiVersionLength, '\0'));

                // The status the screen polls
                case Mpc.GetWifiMacAddressMessage _:
                    return new Mpc.GetWifiMacAddressResponse(Pc, from, s.WiFiMacAddress);
                case Mpc.GetWifiStatusMessage _:
                    return new Mpc.GetWifiStatusResponse(Pc, from, s.WiFiState, s.WiFiLatestEvent, s.WiFiConnected, s.WiFiConnected,
                        s.WiFiCloudConnected, s.WiFiCloudConnected, s.WiFiInternetConnected, s.WiFiInternetConnected);
                case Mpc.GetWifiIpStatusMessage _:
                    return new Mpc.GetWifiIpStatusResponse(Pc, from, new WifiIpSettings(s.WiFiDhcp, s.WiFiLeasedIp, s.WiFiNetmask, s.WiFiGateway,
                        s.WiFiPreferredDns, s.WiFiAlternativeDns));
                case Mpc.GetWifiApInfoMessage _:
                    return new Mpc.GetWifiApInfoResponse(Pc, from, s.WiFiApMacAddress, s.WiFiRssi, s.WiFiSecurityMode, s.WiFiBand, s.WiFiChannel);
            }

            return MpcWiFiString(s, request, from);
        }

        private static WifiIpSettings MpcIpSettings(HoistState s) =>
            new WifiIpSettings(s.WiFiDhcp, s.WiFiIp, s.WiFiNetmask, s.WiFiGateway, s.WiFiPreferredDns, s.WiFiAlternativeDns);

        private static Message MpcWiFiLog(HoistState s, Mpc.GetLogWifiErrorMessage m, SourceAddress from)
        {
            var entry = m.Method == GmProtocolGetLogMethod.GET_LOG_METHOD_FIRST ? s.WiFiLog.FirstOrDefault()
                : m.Method == GmProtocolGetLogMethod.GET_LOG_METHOD_LAST ? s.WiFiLog.LastOrDefault()
                : s.WiFiLog.FirstOrDefault(e => e.LogId == m.LogId);
            return entry == null
                ? new Mpc.GetLogWifiErrorResponse(Pc, from, NoLogId, 0, new WirelessStatus(WirelessEvent.WIRELESS_ERROR_NONE, 0, 0, 0))
                : new Mpc.GetLogWifiErrorResponse(Pc, from, entry.LogId, (uint)new DateTimeOffset(entry.Time, TimeSpan.Zero).ToUnixTimeSeconds(),
                    new WirelessStatus(entry.Event, entry.RsiStatus, entry.Rssi, entry.Channel));
        }

        // The MPC configuration strings: Get/SetWifi<Name>Message carry a chunk number and count (and, to set, a chunk of
        // at most 21 bytes); the answer repeats number and count with the chunk read, or the result of the chunk written.
        private static Message MpcWiFiString(HoistState s, Message request, SourceAddress from)
        {
            var name = request.GetType().Name;
            var match = Regex.Match(name, "^(Get|Set)Wifi(\\w+)Message$");
            var property = match.Success && request.GetType().Namespace == typeof(Mpc.GetWifiSsidMessage).Namespace
                ? typeof(HoistState).GetProperty("WiFi" + match.Groups[2].Value) : null;
            if (property == null || property.PropertyType != typeof(string))
            {
                return null;
            }

            var key = match.Groups[2].Value;
            var get = match.Groups[1].Value == "Get";
            var messageType = (MessageType)Enum.Parse(typeof(MessageType),
                (get ? "MPC_MESSAGE_GET_WIFI_" : "MPC_MESSAGE_SET_WIFI_") + Regex.Replace(key, "(?<!^)(?=[A-Z])", "_").ToUpperInvariant());
            var data = request.DataBytes.ToArray();
            var number = data[MpcNumberPosition];
            if (get)
            {
                var bytes = Encoding.UTF8.GetBytes((string)property.GetValue(s) ?? string.Empty).Concat(new byte[] { 0 }).ToArray();
                var count = (byte)((bytes.Length + MpcChunkLength - 1) / MpcChunkLength);
                var chunk = bytes.Skip((number - 1) * MpcChunkLength).Take(MpcChunkLength);
                return new MpcWiFiStringChunk(from, messageType, number, count, chunk.Concat(new byte[MpcChunkLength]).Take(MpcChunkLength));
            }

            var quantity = data[MpcNumberPosition + 1];
            var part = Encoding.UTF8.GetString(data.Skip(MpcNumberPosition + 2).TakeWhile(x => x != 0).ToArray());
            // Kept by number, so that a chunk handled twice (as another answer may try this one first) is kept once.
            s.WiFiChunks[key + number] = part;
            if (number == quantity)
            {
                property.SetValue(s, string.Concat(Enumerable.Range(1, quantity).Select(n => s.WiFiChunks.TryGetValue(key + n, out var chunk) ? chunk : string.Empty)));
            }

            var result = number == quantity ? GmProtocolSetStringChunksResultType.SET_STRING_COMPLETED : GmProtocolSetStringChunksResultType.SET_STRING_CONFIRMED;
            return new MpcWiFiStringChunk(from, messageType, number, quantity, new[] { (byte)result });
        }

        // An answer to an MPC configuration string request: number, count, then the chunk read or the result of the chunk written.
        // (The project's Get/SetWifi<Name>Response classes cannot build it: the WPA key and EAP ones have no values constructor,
        // and the other Get ones pad the 21-byte chunk to 24 bytes, more than a telegram holds.)
        private sealed class MpcWiFiStringChunk : Message
        {
            public MpcWiFiStringChunk(SourceAddress from, MessageType type, byte number, byte count, System.Collections.Generic.IEnumerable<byte> payload)
                : base(Pc, from)
            {
                TelegramType = TelegramType.MpcResponse;
                var data = new DataArrayCreator(type, TelegramType);
                data.AddByte(number);
                data.AddByte(count);
                data.AddByteArray(payload);
                DataBytes = data.DataBytes;
                CreateMessage();
            }
        }
    }
}
