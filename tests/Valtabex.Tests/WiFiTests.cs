/*
 * Tests Core's Wi-Fi calls against a simulated hoist of each generation: a configuration written
 * and read back, the status values the screen polls, the Wi-Fi event log, and the SSID length
 * limit. Every test goes through Run, which builds a new default HoistState and passes the test
 * the connected Product and, when it asks for it, that state. Values read through Core can then be
 * compared with what the hoist holds. MPC and ThirdGen offer the same operations through different
 * interfaces, so each test picks ISettingsMpc and IWiFiMpc or their ThirdGen counterparts by
 * generation.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Features.WiFiLog;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>The Core calls of the Wi-Fi screen (WiFiModel: Get/SetWiFiConfig of the settings feature, the Wi-Fi event
    /// log), over the stand-in hoist.</summary>
    [Collection(nameof(ProductHandler))]
    public class WiFiTests
    {
        /// <summary>
        /// Four rows cover both generations with both security setups; the fifth repeats the MPC
        /// WPA setup with an SSID holding non-ASCII letters.
        /// </summary>
        [Theory]
        [InlineData(HoistGeneration.Mpc, false)]
        [InlineData(HoistGeneration.Mpc, true)]
        [InlineData(HoistGeneration.ThirdGen, false)]
        [InlineData(HoistGeneration.ThirdGen, true)]
        [InlineData(HoistGeneration.Mpc, false, "Sygehus-Sønderborg-Øst")] // "Ø" straddles the MPC's 21-byte chunks
        public void A_configuration_written_as_the_wizard_writes_it_reads_back_equal(HoistGeneration generation, bool eapWithDhcp, string wpaSsid = "Ward-WPA")
        {
            // As WiFiController.HandleInputConfigApplyCommandAsync builds it: WPA with a static IP and custom DNS, or EAP with DHCP.
            var zero = new IPAddress(0);
            // EAP uses DHCP with every address zero and an empty PSK; WPA uses static addresses
            // and empty EAP credentials. Its 36-character passphrase needs more than one 21-byte
            // chunk on an MPC.
            var config = eapWithDhcp
                ? new WiFiConfig(string.Empty, "eap-secret", "eap.user", "34567890", "clm.local", "iot.local",
                    new IpSettings(true, zero, zero, zero, zero, zero), "Ward-EAP", "ntp.local",
                    ProtectionMode.WPA2_Enterprise, EapMethod.PEAP, WifiBand.WIFI_BAND_5G, new ClientPorts(50000, 10), 4711)
                : new WiFiConfig("wpa-passphrase-longer-than-one-chunk", string.Empty, string.Empty, "34567890", "clm.local", "iot.local",
                    new IpSettings(false, IPAddress.Parse("192.168.1.50"), IPAddress.Parse("255.255.255.0"), IPAddress.Parse("192.168.1.1"),
                        IPAddress.Parse("192.168.1.2"), IPAddress.Parse("192.168.1.3")), wpaSsid, "ntp.local",
                    ProtectionMode.WPA2, EapMethod.NONE, WifiBand.WIFI_BAND_2G4, new ClientPorts(50000, 10), 4711);

            Run(generation, product =>
            {
                var mpc = generation == HoistGeneration.Mpc;
                if (mpc) product.GetFeature<ISettingsMpc>().SetWiFiConfig(config);
                else product.GetFeature<ISettingsThirdGen>().SetWiFiConfig(config);
                // Read back through the same interface that wrote, so each generation's own
                // encoding is tested both ways.
                var read = mpc ? product.GetFeature<ISettingsMpc>().GetWiFiConfig() : product.GetFeature<ISettingsThirdGen>().GetWiFiConfig();

                Assert.Equal(config.Ssid, read.Ssid);
                Assert.Equal(config.ProtectionMode, read.ProtectionMode);
                Assert.Equal(config.WpaPsk, read.WpaPsk);
                Assert.Equal(config.EapMethod, read.EapMethod);
                Assert.Equal(config.EapUserName, read.EapUserName);
                Assert.Equal(config.EapPassword, read.EapPassword);
                Assert.Equal(config.Band, read.Band);
                Assert.Equal(config.IPSettings.Dhcp, read.IPSettings.Dhcp);
                Assert.Equal(config.IPSettings.Address, read.IPSettings.Address);
                Assert.Equal(config.IPSettings.PreferredDns, read.IPSettings.PreferredDns);
                Assert.Equal(config.IPSettings.AlternativeDns, read.IPSettings.AlternativeDns);
                // Netmask and gateway are compared only for a static setup; with DHCP the written
                // zeros are not checked.
                if (!eapWithDhcp)
                {
                    Assert.Equal(config.IPSettings.Netmask, read.IPSettings.Netmask);
                    Assert.Equal(config.IPSettings.Gateway, read.IPSettings.Gateway);
                }
                // Each generation keeps a different set of extra fields, so only the ones it keeps
                // are compared.
                if (mpc)
                {
                    // The hosts and ports the controller adds from the settings, as an MPC hoist keeps them.
                    Assert.Equal(config.HostNameIot, read.HostNameIot);
                    Assert.Equal(config.NtpHost, read.NtpHost);
                    Assert.Equal(config.DeviceId, read.DeviceId);
                    Assert.Equal(config.ClientPorts.BasePort, read.ClientPorts.BasePort);
                    Assert.Equal(config.ClientPorts.Range, read.ClientPorts.Range);
                }
                else
                {
                    // ... and as a ThirdGen hoist keeps them (the CLM host and port).
                    Assert.Equal(config.HostNameClm, read.HostNameClm);
                    Assert.Equal(config.HostPort, read.HostPort);
                }
            });
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void The_status_the_screen_polls_reads_the_hoists(HoistGeneration generation)
        {
            Run(generation, (product, state) =>
            {
                // As WiFiModel reads them: MAC address and module type, then (polled) IP status and the access point found.
                var mpc = generation == HoistGeneration.Mpc;
                // Each value is read through the interface of the hoist's generation.
                var mac = mpc ? product.GetFeature<IWiFiMpc>().GetMacAddress() : product.GetFeature<IWiFiThirdGen>().GetMacAddress();
                var moduleType = mpc ? product.GetFeature<IWiFiMpc>().GetWiFiModuleType() : product.GetFeature<IWiFiThirdGen>().GetWiFiModuleType();
                var ipStatus = mpc ? product.GetFeature<IWiFiMpc>().GetIPStatus() : product.GetFeature<IWiFiThirdGen>().GetIPStatus();
                var network = mpc ? product.GetFeature<IWiFiMpc>().GetFoundNetworkInfo() : product.GetFeature<IWiFiThirdGen>().GetFoundNetworkInfo();

                // The MAC address is compared byte by byte with the array in the state.
                Assert.Equal(state.WiFiMacAddress, mac.GetAddressBytes());
                Assert.Equal(state.WiFiModuleType, moduleType);
                Assert.Equal(new IPAddress(state.WiFiLeasedIp), ipStatus.HoistIpAddress);
                Assert.Equal((state.WiFiConnected, state.WiFiInternetConnected, state.WiFiCloudConnected),
                    (ipStatus.ConnectedToWiFi, ipStatus.ConnectedToInternet, ipStatus.ConnectedToCloud));
                // RssiValue is cast to sbyte so it compares with the signed RSSI kept in the
                // state.
                Assert.Equal((state.WiFiRssi, state.WiFiChannel, state.WiFiBand), ((sbyte)network.RssiValue, network.Channel, network.Band));
                Assert.Equal(state.WiFiApMacAddress, network.ApMacAddress.GetAddressBytes());
            });
        }

        [Fact]
        public void The_WiFi_event_log_read_through_Core_equals_the_hoists()
        {
            Run(HoistGeneration.Mpc, (product, state) =>
            {
                // A handler that does nothing and no cancellation, so the whole log is read in
                // this one call.
                var logs = product.GetFeature<IWiFiLog>().GetAllWiFiLogs((sender, e) => { }, CancellationToken.None);

                // Compared entry by entry and in order; LogDateTime must equal the state's Time
                // value as it stands.
                Assert.Equal(state.WiFiLog.Select(l => (l.LogId, l.Time, l.Event, l.RsiStatus, l.Rssi, l.Channel)),
                    logs.Select(l => (l.LogId, l.LogDateTime, l.WirelessEvent, l.RsiStatus, l.RssiLevel, l.Channel)));
            });
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void An_SSID_longer_than_the_hoist_keeps_is_refused(HoistGeneration generation)
        {
            Run(generation, (product, state) =>
            {
                // 35 characters, which the assertions below require both generations to refuse.
                var tooLong = new string('s', 35);
                if (generation == HoistGeneration.Mpc)
                {
                    Assert.Throws<ArgumentOutOfRangeException>(() => product.GetFeature<ISettingsMpc>().SetSsid(tooLong));
                    // After the refusal the hoist still reports its default SSID, so nothing was
                    // written.
                    Assert.Equal(state.WiFiSsid, product.GetFeature<ISettingsMpc>().GetSsid());
                }
                else
                {
                    // Refused before anything is sent to the hoist.
                    Assert.Throws<ArgumentOutOfRangeException>(() => product.GetFeature<ISettingsThirdGen>().SetSsid(tooLong));
                }
            });
        }

        /// <summary>
        /// For tests that need only the Product and not the hoist's state.
        /// </summary>
        private static void Run(HoistGeneration generation, Action<Product> action) => Run(generation, (product, state) => action(product));

        /// <summary>
        /// Unlike ServiceTests, the default state is used unchanged, with no service flags set
        /// before connecting.
        /// </summary>
        private static void Run(HoistGeneration generation, Action<Product, HoistState> action)
        {
            var state = HoistState.Default(generation);
            TestHelpers.WithHoist(state, product => action(product, state));
        }
    }
}
