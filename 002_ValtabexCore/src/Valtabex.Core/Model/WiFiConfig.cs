/*
 * Gathers everything needed to configure WiFi: credentials, host names, IP settings, SSID, NTP
 * host, protection and EAP modes, band, client ports and host port. The constructor copies its
 * fifteen arguments into settable properties, so any of them can be changed after construction.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public class WiFiConfig
    {
        /// <summary>
        /// ManualBand is the only optional argument and defaults to false. Every argument is stored
        /// as given, including null strings.
        /// </summary>
        public WiFiConfig(string wpaPsk, string eapPassword, string eapUserName, string deviceId, string hostNameClm,
            string hostNameIot, IpSettings iPSettings, string ssid, string ntpHost,
            ProtectionMode protectionMode, EapMethod eapMethod, WifiBand band, ClientPorts clientPorts, ushort hostPort, bool manualBand = false)
        {
            this.WpaPsk = wpaPsk;
            this.EapPassword = eapPassword;
            this.EapUserName = eapUserName;
            this.DeviceId = deviceId;
            this.HostNameClm = hostNameClm;
            this.HostNameIot = hostNameIot;
            this.IPSettings = iPSettings;
            this.Ssid = ssid;
            this.NtpHost = ntpHost;
            this.ProtectionMode = protectionMode;
            this.EapMethod = eapMethod;
            this.Band = band;
            this.ClientPorts = clientPorts;
            this.HostPort = hostPort;
            this.ManualBand = manualBand;
        }

        public bool ManualBand { get; set; }
        public string WpaPsk { get; set; }
        public string EapPassword { get; set; }
        public string EapUserName { get; set; }
        public string DeviceId { get; set; }
        public string HostNameClm { get; set; }
        public string HostNameIot { get; set; }
        public IpSettings IPSettings { get; set; }
        public string Ssid { get; set; }
        public string NtpHost { get; set; }
        public ProtectionMode ProtectionMode { get; set; }
        public EapMethod EapMethod { get; set; }
        /// <summary>
        /// Band and ManualBand are stored separately, and nothing here ties one to the other.
        /// </summary>
        public WifiBand Band { get; set; }
        public ClientPorts ClientPorts { get; set; }
        public ushort HostPort { get; set; }
    }
}
