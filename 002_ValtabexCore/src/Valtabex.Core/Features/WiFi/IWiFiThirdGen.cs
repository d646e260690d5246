/*
 * Declares ThirdGen WiFi queries: version as a string, error code, found networks, IP status, MAC
 * address, module type and auto-band support. SendFakeLog is the only member that returns nothing.
 */
using System.Net.NetworkInformation;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.WiFi;

public interface  IWiFiThirdGen : IFeature
{
    string GetThirdGenWiFiVersion();
    ThirdGenWiFiErrors GetWiFiErrorCode();
    void SendFakeLog();

    FoundNetworkInfo GetFoundNetworkInfo();
    HoistIPStatus GetIPStatus();
    PhysicalAddress GetMacAddress();
    WiFiModuleType GetWiFiModuleType();
    bool IsAutoBandSupported();
}
