/*
 * Declares MPC WiFi status queries: module version and type, scan results, found networks, link
 * and IP status, MAC address, auto-band support, and a ping to a given address that returns a
 * bool.
 */
using System.Net;
using System.Net.NetworkInformation;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.WiFi;

public interface IWiFiMpc : IFeature
{
    SuperFirmwareVersion GetWiFiVersion();
    ScanResult GetScanResult();

    bool Ping(IPAddress address);

    HoistWiFiStatus GetWiFiStatus();

    FoundNetworkInfo GetFoundNetworkInfo();

    PhysicalAddress GetMacAddress();
    HoistIPStatus GetIPStatus();
    bool IsAutoBandSupported();
    WiFiModuleType GetWiFiModuleType();
}
