using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.Features.WiFi
{
    public class WiFiMpc : IWiFiMpc, IFeature
    {
        /// <summary>
        /// This method reads the version of the FW running on the WiFi module.
        /// </summary>
        /// <returns>Version of WiFi FW</returns>
        public SuperFirmwareVersion GetWiFiVersion()
        {
            return Product.GetWiFi().GetFirmwareVersion();
        }

        /// <summary>
        /// This method returns a list of the visible SSIDs found after a SCAN.
        /// </summary>
        /// <returns>List of SSIDs scanned</returns>
        public ScanResult GetScanResult()
        {
            return Product.GetMpcAdvancedModules().First().GetScanResult();
        }

        /// <summary>
        /// This method verifies if a defined address is reachable on the network. 
        /// </summary>
        /// <param name="address">The IP address to validate</param>
        /// <returns>Ping respone to the IP address</returns>
        public bool Ping(IPAddress address)
        {
            return Product.GetMpcAdvancedModules().First().Ping(address);
        }

        /// <summary>
        /// This method reads out the status of the WiFi module
        /// </summary>
        /// <returns>WiFi status</returns>
        public HoistWiFiStatus GetWiFiStatus()
        {
            return Product.GetMpcAdvancedModules().First().GetWiFiStatus();
        }

        public FoundNetworkInfo GetFoundNetworkInfo()
        {
            return Product.GetMpcAdvancedModules().First().GetWiFiFoundNetworkInfo();
        }

        /// <summary>
        /// This method reads out the MAC address of the WiFi module.
        /// </summary>
        /// <returns>MAC Address of the WiFi module</returns>
        public PhysicalAddress GetMacAddress()
        {
            return Product.GetMpcAdvancedModules().First().GetWiFiMacAddress();
        }

        /// <summary>
        /// This method reads out the IP status of the WiFi module. IP address, subnet mask and gateway.
        /// </summary>
        /// <returns>IP status of the WiFi module</returns>
        public HoistIPStatus GetIPStatus()
        {
            return Product.GetMpcAdvancedModules().First().GetWiFiIPStatus();
        }

        /// <summary>
        /// This method gets the WiFi Module type, if the module is a RSL10 or an RS9116.
        /// </summary>
        /// <returns>WiFi module type</returns>
        public Message.Enums.WiFiModuleType GetWiFiModuleType()
        {
            return Message.Enums.WiFiModuleType.RS9116;
        }

        /// <summary>
        /// This method checks if auto band support is turned on.
        /// </summary>
        /// <returns>returns true if suppported - false if not.</returns>
        public bool IsAutoBandSupported()
        {
            return true;
        }

        public Product Product { get; set; }
    }
}
