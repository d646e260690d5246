using System.Linq;
using System.Net.NetworkInformation;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.WiFi
{
    public class WiFiThirdGen : IWiFiThirdGen, IFeature
    {
        /// <summary>
        /// This method reads the version of the FW running on the WiFi module.
        /// </summary>
        /// <returns>3rd gen FW version string</returns>
        public string GetThirdGenWiFiVersion()
        {
            return Product.GetCommModules().First().GetThirdGenWiFiVersion();
        }

        /// <summary>
        /// This method reads out the Error code from the WiFi module.
        /// </summary>
        /// <returns>Error code</returns>
        public ThirdGenWiFiErrors GetWiFiErrorCode()
        {
            return Product.GetCommModules().First().GetWiFiErrorCode();
        }

        public void SendFakeLog()
        {
            Product.GetCommModules().First().LogLift(0, 0, 0);
        }

        public FoundNetworkInfo GetFoundNetworkInfo()
        {
            return Product.GetCommModules().First().GetWiFiFoundNetworkInfo();
        }

        /// <summary>
        /// This method reads out the IP status of the WiFi module. IP address, subnet mask and gateway.
        /// </summary>
        /// <returns>IP status of the WiFi module</returns>
        public HoistIPStatus GetIPStatus()
        {
            return Product.GetCommModules().First().GetWiFiIPStatus();
        }

        /// <summary>
        /// This method reads out the MAC address of the WiFi module.
        /// </summary>
        /// <returns>MAC Address of the WiFi module</returns>
        public PhysicalAddress GetMacAddress()
        {
            return Product.GetCommModules().First().GetWiFiMACAddress();
        }

        /// <summary>
        /// This method gets the WiFi Module type, if the module is a RSL10 or an RS9116.
        /// </summary>
        /// <returns>WiFi module type</returns>
        public WiFiModuleType GetWiFiModuleType()
        {
            return Product.GetCommModules().First().GetWiFiModuleType();
        }

        /// <summary>
        /// This method checks if auto band support is turned on.
        /// </summary>
        /// <returns>returns true if suppported - false if not.</returns>
        public bool IsAutoBandSupported()
        {
            return Product.GetCommModules().First().GetWiFiStatus().WiFiModuleType == WiFiModuleType.RS9116;
        }

        public Product Product { get; set; }
    }
}
