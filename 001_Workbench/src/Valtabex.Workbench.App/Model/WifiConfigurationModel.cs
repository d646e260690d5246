using System;
using System.Net;
using System.Runtime.Serialization;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using Workbench.Core;
using Workbench.Enums;

namespace Workbench.Model
{
    [Serializable]
    public class WifiConfigurationModel : BindableBase, ISerializable
    {
        #region Properties

        private WifiBand _band;
        /// <summary>
        /// This parameter is used to set the band the modules will broadcast their wifi
        /// </summary>
        public WifiBand Band
        {
            get => _band;
            set => SetProperty(ref _band, value);
        }

        private string _ssid;
        /// <summary>
        /// This parameter is used to set the SSID of the modules
        /// </summary>
        public string SSID
        {
            get => _ssid;
            set
            {
                SetProperty(ref _ssid, value);

                if (string.IsNullOrEmpty(value))
                {
                    IsSSIDEmpty = true;
                }
                else
                {
                    IsSSIDEmpty = false;
                }
            }
        }

        private bool _isSsidEmpty;
        /// <summary>
        /// Represents whether a SSID was set or not
        /// </summary>
        public bool IsSSIDEmpty
        {
            get => _isSsidEmpty;
            set => SetProperty(ref _isSsidEmpty, value);
        }

        private bool _autoBandSupported;
        /// <summary>
        /// This parameter lets user know if hoist supports Auto band or not
        /// </summary>
        public bool AutoBandSupported
        {
            get => _autoBandSupported;
            set => SetProperty(ref _autoBandSupported, value);
        }

        private IPAddress _hoistIp;
        /// <summary>
        /// This parameter is used to set the final IP address of the hoist Main Board Wifi that will be configured
        /// </summary>
        public IPAddress HoistIp
        {
            get => _hoistIp;
            set => SetProperty(ref _hoistIp, value);
        }

        private WiFiIpConf _ipConfigMode;
        /// <summary>
        /// This parameter represents if we will use DHCP or a static IP address
        /// </summary>
        public WiFiIpConf IpConfigMode
        {
            get => _ipConfigMode;
            set
            {
                SetProperty(ref _ipConfigMode, value);

                if (value == WiFiIpConf.Dhcp)
                {
                    HoistIp = new IPAddress(0);
                    DnsMode = DNSMode.Automatic;
                    DhcpDnsAvailable = true;
                }
                else if (value == WiFiIpConf.Static)
                {
                    DnsMode = DNSMode.Manual;
                    DhcpDnsAvailable = false;
                }
            }
        }
        
        private IPAddress _subnet;
        /// <summary>
        /// This parameter is used to set the subnet of the hoist Main Board Wifi that will be configured
        /// </summary>
        public IPAddress Subnet
        {
            get => _subnet;
            set => SetProperty(ref _subnet, value);
        }

        private IPAddress _gateway;
        /// <summary>
        /// This parameter is used to set the gateway of the hoist Main Board Wifi that will be configured
        /// </summary>
        public IPAddress Gateway
        {
            get => _gateway;
            set => SetProperty(ref _gateway, value);
        }

        private IPAddress _dnsAddressOne;
        /// <summary>
        /// This parameter is used to set the first DNS address of the hoist Main Board Wifi that will be configured
        /// </summary>
        public IPAddress DnsAddressOne
        {
            get => _dnsAddressOne;
            set => SetProperty(ref _dnsAddressOne, value);
        }

        private IPAddress _dnsAddressTwo;
        /// <summary>
        /// This parameter is used to set the second DNS address of the hoist Main Board Wifi that will be configured
        /// </summary>
        public IPAddress DnsAddressTwo
        {
            get => _dnsAddressTwo;
            set => SetProperty(ref _dnsAddressTwo, value);
        }

        private DNSMode _dnsMode;
        /// <summary>
        /// This parameter is used to specify whether DNS Mode is Manual or Automatic
        /// </summary>
        public DNSMode DnsMode
        {
            get => _dnsMode;
            set
            {
                SetProperty(ref _dnsMode, value);
                if (value == DNSMode.Automatic)
                {
                    DnsAddressOne = new IPAddress(0);
                    DnsAddressTwo = new IPAddress(0);
                }
            }
        }

        private ProtectionMode _wifiProtectionMode;
        /// <summary>
        /// This parameter is used to set in the final config the desired protection mode. Currently WPA / WPA-2 / WPA2Enterprise WPA3Personal / WPA3Enterprise is supported
        /// </summary>
        public ProtectionMode WifiProtectionMode
        {
            get => _wifiProtectionMode;
            set
            {
                SetProperty(ref _wifiProtectionMode, value);
                if (value == ProtectionMode.WPA2_Enterprise || value == ProtectionMode.WPA3_Enterprise)
                {
                    IsEnterpriseMode = true;
                }
                else
                {
                    IsEnterpriseMode = false;
                }
            }
        }

        private bool _dhcpDnsAvailable;
        /// <summary>
        /// Represents whether the DHCP server is sending DNS addresses
        /// </summary>
        public bool DhcpDnsAvailable
        {
            get => _dhcpDnsAvailable;
            set
            {
                SetProperty(ref _dhcpDnsAvailable, value);
            }
        }

        private bool _isEnterpriseMode;
        /// <summary>
        /// Used to identify whether we should display Enterprise inputs or Personal inputs
        /// </summary>
        public bool IsEnterpriseMode
        {
            get => _isEnterpriseMode;
            set => SetProperty(ref _isEnterpriseMode, value);
        }

        private string _wpaKey;
        /// <summary>
        /// This parameter is used to set in the final config the security key
        /// </summary>
        public string WpaKey
        {
            get => _wpaKey;
            set
            {
                SetProperty(ref _wpaKey, value);
            }
        }

        private EapMethod _wifiEapMethod;
        /// <summary>
        /// This parameter is used to set the EAP method in the final config
        /// </summary>
        public EapMethod WifiEapMethod
        {
            get => _wifiEapMethod;
            set
            {
                SetProperty(ref _wifiEapMethod, value);
            }
        }

        public string _eapUsername;
        /// <summary>
        /// This parameter is used to set the EAP username in the final config
        /// </summary>
        public string EapUsername
        {
            get => _eapUsername;
            set
            {
                SetProperty(ref _eapUsername, value);
            }
        }

        private string _eapPassword;
        /// <summary>
        /// This parameter is used to set the EAP Password in the final config
        /// </summary>
        public string EapPassword
        {
            get => _eapPassword;
            set
            {
                SetProperty(ref _eapPassword, value);
            }
        }
        #endregion

        #region Interface Implementation

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(Band), Band, typeof(WifiBand));
            info.AddValue(nameof(SSID), SSID, typeof(string));
            info.AddValue("Ip", HoistIp, typeof(IPAddress));
            info.AddValue(nameof(IpConfigMode), IpConfigMode, typeof(WiFiIpConf));
            info.AddValue(nameof(Subnet), Subnet, typeof(IPAddress));
            info.AddValue(nameof(Gateway), Gateway, typeof(IPAddress));
            info.AddValue(nameof(DnsAddressOne), DnsAddressOne, typeof(IPAddress));
            info.AddValue(nameof(DnsAddressTwo), DnsAddressTwo, typeof(IPAddress));
            info.AddValue(nameof(DnsMode), DnsMode, typeof(DNSMode));
            info.AddValue("WifiProtectionAndSecurityMode", WifiProtectionMode, typeof(ProtectionMode));
            info.AddValue(nameof(WpaKey), WpaKey, typeof(string));
            info.AddValue(nameof(WifiEapMethod), WifiEapMethod, typeof(EapMethod));
            info.AddValue(nameof(EapUsername), EapUsername, typeof(string));
            info.AddValue(nameof(EapPassword), EapPassword, typeof(string));
            info.AddValue(nameof(AutoBandSupported), AutoBandSupported, typeof(bool));
        }

        public WifiConfigurationModel(
            SerializationInfo info, StreamingContext context)
        {
            Band = (WifiBand) info.GetValue("Band", typeof(WifiBand));
            SSID = (string) info.GetValue(nameof(SSID), typeof(string));
            HoistIp = (IPAddress) info.GetValue("Ip", typeof(IPAddress));
            IpConfigMode = (WiFiIpConf) info.GetValue(nameof(IpConfigMode), typeof(WiFiIpConf));
            DnsMode = (DNSMode) info.GetValue(nameof(DnsMode), typeof(DNSMode));
            Subnet = (IPAddress) info.GetValue(nameof(Subnet), typeof(IPAddress));
            Gateway = (IPAddress) info.GetValue(nameof(Gateway), typeof(IPAddress));
            DnsAddressOne = (IPAddress) info.GetValue(nameof(DnsAddressOne), typeof(IPAddress));
            DnsAddressTwo = (IPAddress) info.GetValue(nameof(DnsAddressTwo), typeof(IPAddress));
            WifiProtectionMode = (ProtectionMode) info.GetValue("WifiProtectionAndSecurityMode",
                typeof(ProtectionMode));
            WpaKey = (string) info.GetValue(nameof(WpaKey), typeof(string));
            WifiEapMethod = (EapMethod) info.GetValue(nameof(WifiEapMethod), typeof(EapMethod));
            EapUsername = (string) info.GetValue(nameof(EapUsername), typeof(string));
            EapPassword = (string) info.GetValue(nameof(EapPassword), typeof(string));
            AutoBandSupported = (bool) info.GetValue(nameof(AutoBandSupported), typeof(bool));
        }

        #endregion

        #region Constructors

        public WifiConfigurationModel()
        {
            Band = WifiBand.WIFI_BAND_DUAL;
            SSID = string.Empty;
            HoistIp = new IPAddress(0);
            Subnet = new IPAddress(0);
            Gateway = new IPAddress(0);
            DnsAddressOne = new IPAddress(0);
            DnsAddressTwo = new IPAddress(0);
            WifiProtectionMode = ProtectionMode.Open;
            WpaKey = string.Empty;
            WifiEapMethod = EapMethod.NONE;
            EapUsername = string.Empty;
            EapPassword = string.Empty;
        }

        public WifiConfigurationModel(
            WifiBand band, string sSID, IPAddress hoistIp, WiFiIpConf ipConfigMode, IPAddress subnet, IPAddress gateway,
            IPAddress dnsAddressOne, IPAddress dnsAddressTwo, ProtectionMode wifiProtectionMode,
            string wpaKey, EapMethod wifiEapMethod, string eapUsername, string eapPassword, bool autoBandSupported)
        {
            Band = band;
            SSID = sSID;
            HoistIp = hoistIp;
            IpConfigMode = ipConfigMode;
            Subnet = subnet;
            Gateway = gateway;
            DnsAddressOne = dnsAddressOne;
            DnsAddressTwo = dnsAddressTwo;
            WifiProtectionMode = wifiProtectionMode;
            WpaKey = wpaKey;
            WifiEapMethod = wifiEapMethod;
            EapUsername = eapUsername;
            EapPassword = eapPassword;
            AutoBandSupported = autoBandSupported;
        }
        #endregion
    }
}
