// Stand-in for the hoist (a device that cannot be had here): the Wi-Fi module's configuration, status and event log.
// The Set* requests change these values, so a later Get* reads them back.
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Stubs
{
    public sealed partial class HoistState
    {
        // The configuration strings (MPC: the Get/SetWifi<Name> string chunks; ThirdGen: the Wi-Fi string messages).
        public string WiFiSsid { get; set; } = "StandInWard";
        public string WiFiWpaPsk { get; set; } = "stand-in-psk";
        public string WiFiEapUsername { get; set; } = string.Empty;
        public string WiFiEapPassword { get; set; } = string.Empty;
        public string WiFiDeviceId { get; set; } = string.Empty;
        /// <summary>MPC: the IoT host; ThirdGen: the CLM host URL.</summary>
        public string WiFiHostName { get; set; } = "127.0.0.1";
        public string WiFiNtpHost { get; set; } = "127.0.0.1";

        public WifiSecurityMode WiFiSecurityMode { get; set; } = WifiSecurityMode.WPA2;
        public WifiEapMethod WiFiEapMethod { get; set; } = (WifiEapMethod)(byte)EapMethod.NONE;
        public WifiBand WiFiBand { get; set; } = WifiBand.WIFI_BAND_2G4;
        public bool WiFiDhcp { get; set; } = true;
        public byte[] WiFiIp { get; set; } = new byte[4];
        public byte[] WiFiNetmask { get; set; } = new byte[4];
        public byte[] WiFiGateway { get; set; } = new byte[4];
        public byte[] WiFiPreferredDns { get; set; } = new byte[4];
        public byte[] WiFiAlternativeDns { get; set; } = new byte[4];
        /// <summary>ThirdGen: the DNS mode (0 automatic, 1 manual).</summary>
        public byte WiFiDnsMode { get; set; }
        public ushort WiFiClientBasePort { get; set; } = 50000;
        public ushort WiFiClientPortRange { get; set; } = 10;
        /// <summary>ThirdGen: the CLM host port.</summary>
        public ushort WiFiHostPort { get; set; } = 443;
        public byte[] WiFiMacAddress { get; set; } = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };

        // The status the Wi-Fi screen polls: module, connection, and the access point found.
        public WiFiModuleType WiFiModuleType { get; set; } = WiFiModuleType.RS9116;
        /// <summary>The Wi-Fi module's firmware: chip, major, minor, bugfix, a reserved part and build (the MPC's Wi-Fi module
        /// and the ThirdGen communication module report it alike).</summary>
        public string WiFiFirmwareVersion { get; set; } = "1711.1.2.3.0.45";
        public WifiState WiFiState { get; set; } = WifiState.WIFI_CLOUD_CONNECT;
        public WirelessEvent WiFiLatestEvent { get; set; } = WirelessEvent.WIRELESS_ERROR_NONE;
        /// <summary>ThirdGen: the Wi-Fi module's last error code.</summary>
        public ushort WiFiLastErrorCode { get; set; }
        public bool WiFiConnected { get; set; } = true;
        public bool WiFiInternetConnected { get; set; } = true;
        public bool WiFiCloudConnected { get; set; }
        public sbyte WiFiRssi { get; set; } = -58;
        public byte WiFiChannel { get; set; } = 6;
        public byte[] WiFiApMacAddress { get; set; } = { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 };
        /// <summary>The address the hoist was given (by DHCP, or its static one).</summary>
        public byte[] WiFiLeasedIp { get; set; } = { 192, 168, 1, 77 };

        /// <summary>The MPC's Wi-Fi event log, oldest first.</summary>
        public List<WiFiLogEntry> WiFiLog { get; } = new List<WiFiLogEntry>
        {
            new WiFiLogEntry(1, new DateTime(2024, 3, 1, 8, 0, 0), WirelessEvent.WIRELESS_ERROR_SSID_NOT_FOUND, -3, -71, 6),
            new WiFiLogEntry(2, new DateTime(2024, 3, 1, 8, 5, 0), WirelessEvent.WIRELESS_ERROR_DHCP_FAILED, 0, -60, 11),
        };

        /// <summary>Chunks of a configuration string being written, by its name and chunk number.</summary>
        internal Dictionary<string, string> WiFiChunks { get; } = new Dictionary<string, string>();
    }

    public sealed class WiFiLogEntry
    {
        public WiFiLogEntry(uint logId, DateTime time, WirelessEvent wirelessEvent, int rsiStatus, sbyte rssi, byte channel)
        {
            (LogId, Time, Event, RsiStatus, Rssi, Channel) = (logId, time, wirelessEvent, rsiStatus, rssi, channel);
        }

        public uint LogId { get; }
        public DateTime Time { get; }
        public WirelessEvent Event { get; }
        public int RsiStatus { get; }
        public sbyte Rssi { get; }
        public byte Channel { get; }
    }
}
