/*
 * Adds WiFi, network, cloud-settings and trainer operations to the advanced Mpc board variant.
 * Each operation is one or more request/response exchanges over the inherited Link, addressed to
 * Address. Plain string settings go through MpcWiFiConfigurationStringHandler. Typed setters send
 * a set message and compare the device's echoed response with what was sent, throwing
 * DataWriteException or ConfigWriteException on a mismatch. Setters that accept partially filled
 * inputs first read the current values from the device and fill every null field from them. For
 * those setters the read must come before the write. The class keeps no state of its own beyond
 * what it inherits.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Exceptions.Config;
using Valtabex.Core.ModuleHandler.Mpc.WiFi;
using Valtabex.Core.Model;
using Valtabex.Core.Utils;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using SecurityMode = Valtabex.Message.Enums.SecurityMode;


namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public abstract class MpcAdvanced : Core.Modules.MpcPlatform.Mpc.Mpc
    {
        #region WiFi

        /// <summary>
        /// Every string accessor in this group passes the matching get or set message type, plus
        /// this module's Address and Link, to MpcWiFiConfigurationStringHandler, which performs the
        /// exchange.
        /// </summary>
        internal string GetWiFiWpaPsk() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_WPA_PSK, Address, Link);
        }

        internal string GetWiFiSsid() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_SSID, Address, Link);
        }

        internal void SetWiFiSsid(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_SSID, value, Address, Link);
        }

        internal void SetWiFiWpaPsk(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_WPA_PSK, value, Address, Link);
        }
        
        internal void SetWiFiEapPassword(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD, value, Address, Link);
        }

        internal void SetWiFiEapUsername(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME, value, Address, Link);
        }

        internal string GetWiFiEapPassword() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_EAP_PASSWORD, Address, Link);
        }

        internal string GetWiFiEapUserName() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_EAP_USERNAME, Address, Link);
        }

        internal void SetWiFiDeviceId(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID, value, Address, Link);
        }

        internal string GetWiFiDeviceId() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_DEVICE_ID, Address, Link);
        }

        internal void SetWiFiHostName(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME, value, Address, Link);
        }

        internal string GetWiFiHostName() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME, Address, Link);
        }

        internal string GetWiFiNtpHost() {
            return MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_NTP_HOST, Address, Link);
        }

        internal void SetWiFiNtpHost(string value) {
            MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST, value, Address, Link);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if Link returns a response of any other
        /// type.
        /// </summary>
        internal WifiSecurityMode GetWiFiSecurityMode() {
            var response = (GetWifiSecurityModeResponse)Link.Send(new GetWifiSecurityModeMessage(Address));
            return response.Mode;
        }

        internal void SetWiFiSecurityMode(WifiSecurityMode mode) {
            var setMessage = new SetWifiSecurityModeMessage(Address, mode);
            var setResponse = Link.Send(setMessage) as SetWifiSecurityModeResponse;

            // The device echoes the mode it stored. Any difference from the requested mode counts
            // as a failed write, and both messages go into the exception.
            if (setMessage.Mode != setResponse!.Mode) {
                throw new DataWriteException(setMessage, setResponse);
            }
        }

        /// <summary>
        /// Converts the access-point info response into FoundNetworkInfo. The raw Bssid bytes are
        /// wrapped in a PhysicalAddress, and the protocol security mode is translated by
        /// ConvertSecurityMode.
        /// </summary>
        internal FoundNetworkInfo GetWiFiFoundNetworkInfo() {
            var response = (GetWifiApInfoResponse)Link.Send(new GetWifiApInfoMessage(Address));
            return new FoundNetworkInfo(
                response.Rssi,
                ConvertSecurityMode(response.SecurityMode),
                response.Band,
                response.Channel,
                new PhysicalAddress(response.Bssid)
            );
        }

        /// <summary>
        /// Maps protocol security modes onto the public SecurityMode enum. For example, both WEP
        /// and WEP_OPEN become Wep, and any value not listed becomes Unknown instead of throwing.
        /// </summary>
        private SecurityMode ConvertSecurityMode(WifiSecurityMode mode) {
            return mode switch {
                WifiSecurityMode.OPEN => SecurityMode.Open,
                WifiSecurityMode.WEP or WifiSecurityMode.WEP_OPEN => SecurityMode.Wep,
                WifiSecurityMode.WPA => SecurityMode.Wpa,
                WifiSecurityMode.WPA2 => SecurityMode.Wpa2,
                WifiSecurityMode.WPA2_EAP => SecurityMode.Wpa2Enterprise,
                WifiSecurityMode.WPA_EAP => SecurityMode.WpaEnterprise,
                _ => SecurityMode.Unknown
            };
        }

        /// <summary>
        /// Each raw address byte array becomes an IPAddress. The IPAddress constructor accepts only
        /// 4- or 16-byte arrays and throws ArgumentException for any other length.
        /// </summary>
        internal IpSettings GetWiFiIpSettings() {
            var response = (GetWifiIpSettingsResponse)Link.Send(new GetWifiIpSettingsMessage(Address));
            return new IpSettings(
                response.Ip.DhcpEnabled,
                new IPAddress(response.Ip.Address),
                new IPAddress(response.Ip.Netmask),
                new IPAddress(response.Ip.Gateway),
                new IPAddress(response.Ip.PreferredDns),
                new IPAddress(response.Ip.AlternativeDns)
            );
        }

        /// <summary>
        /// Performs a partial update: every null field in ipSettings keeps the device's current
        /// value, so the current settings are read first. For example, if only Gateway is given,
        /// DHCP, address, netmask and both DNS entries are copied from the read response.
        /// </summary>
        internal void SetWiFiIpSettings(IpSettings ipSettings) {
            var message = new GetWifiIpSettingsMessage(Address);
            var currentIpSettings = Link.Send(message) as GetWifiIpSettingsResponse;

            var newIpSettings = new WifiIpSettings(
                ipSettings.Dhcp ?? currentIpSettings!.Ip.DhcpEnabled,
                ipSettings.Address != null ? ipSettings.Address.GetAddressBytes() : currentIpSettings!.Ip.Address,
                ipSettings.Netmask != null ? ipSettings.Netmask.GetAddressBytes() : currentIpSettings!.Ip.Netmask,
                ipSettings.Gateway != null ? ipSettings.Gateway.GetAddressBytes() : currentIpSettings!.Ip.Gateway,
                ipSettings.PreferredDns != null
                    ? ipSettings.PreferredDns.GetAddressBytes()
                    : currentIpSettings!.Ip.PreferredDns,
                ipSettings.AlternativeDns != null
                    ? ipSettings.AlternativeDns.GetAddressBytes()
                    : currentIpSettings!.Ip.AlternativeDns
            );

            var setMessage = new SetWifiIpSettingsMessage(Address, newIpSettings);
            var setResponse = Link.Send(setMessage) as SetWifiIpSettingsResponse;

            // The whole echoed IP block is compared with what was sent; any difference raises
            // DataWriteException.
            if (!setResponse!.Ip.Equals(setMessage.Ip)) {
                throw new DataWriteException(setMessage, setResponse);
            }
        }


        internal WifiBand GetWiFiBand() {
            var response = (GetWifiBandResponse)Link.Send(new GetWifiBandMessage(Address));
            return response.Band;
        }

        /// <summary>
        /// Uses the same echo check as the security mode: a band in the response that differs from
        /// the requested band throws DataWriteException.
        /// </summary>
        internal void SetWiFiBand(WifiBand band) {
            var setMessage = new SetWifiBandMessage(Address, band);
            var setResponse = Link.Send(setMessage) as SetWifiBandResponse;

            if (setMessage.Band != setResponse!.Band) {
                throw new DataWriteException(setMessage, setResponse);
            }
        }

        /// <summary>
        /// MethodType is cast straight to EapMethod, so the numeric value is kept. SetWiFiEapMethod
        /// converts back through byte in the same way.
        /// </summary>
        internal EapMethod GetEapMethod() {
            var response = (GetWifiEapMethodResponse)Link.Send(new GetWifiEapMethodMessage(Address));
            return (EapMethod)response.MethodType;
        }

        /// <summary>
        /// Converts the method to WifiEapMethod through byte, keeping the numeric value. Throws
        /// DataWriteException if the echoed method type differs from the one requested.
        /// </summary>
        internal void SetWiFiEapMethod(EapMethod method) {
            Link.Send(new SetWifiEapMethodMessage(Address, (WifiEapMethod)(byte)method));

            var setMessage = new SetWifiEapMethodMessage(Address, (WifiEapMethod)(byte)method);
            var setResponse = Link.Send(setMessage) as SetWifiEapMethodResponse;

            if (setMessage.MethodType != setResponse!.MethodType) {
                throw new DataWriteException(setMessage, setResponse);
            }
        }

        /// <summary>
        /// Combines two requests. The IP status response supplies the addresses, and the WiFi
        /// status response supplies only the has-been flags for AP, NTP and cloud, not the
        /// current-state flags that GetWiFiStatus returns.
        /// </summary>
        internal HoistIPStatus GetWiFiIPStatus() {
            var ipResponse = (GetWifiIpStatusResponse)Link.Send(new GetWifiIpStatusMessage(Address));
            var iP = new IPAddress(ipResponse.Ip.Address);
            var gateway = new IPAddress(ipResponse.Ip.Gateway);
            var netMask = new IPAddress(ipResponse.Ip.Netmask);
            var preDns = new IPAddress(ipResponse.Ip.PreferredDns);
            var altDns = new IPAddress(ipResponse.Ip.AlternativeDns);

            var statusResponse = (GetWifiStatusResponse)Link.Send(new GetWifiStatusMessage(Address));
            var hasApBeenConnected = statusResponse.ApHasBeenConnected;
            var ntpSyncHasSucceeded = statusResponse.NtpSyncHasSucceeded;
            var cloudHasBeenConnected = statusResponse.CloudHasBeenConnected;

            // The constructor takes address, netmask, gateway and preferred DNS in that order,
            // which differs from the order in which the locals were read.
            return new HoistIPStatus(
                iP,
                netMask,
                gateway,
                preDns,
                hasApBeenConnected,
                ntpSyncHasSucceeded,
                cloudHasBeenConnected);
        }

        /// <summary>
        /// Copies both the current and the has-been flags for AP, NTP sync and cloud, together with
        /// the state and the latest status, from a single status response.
        /// </summary>
        internal HoistWiFiStatus GetWiFiStatus() {
            var response = (GetWifiStatusResponse)Link.Send(new GetWifiStatusMessage(Address));
            return new HoistWiFiStatus(
                response.State,
                response.LatestStatus,
                response.ApConnected,
                response.ApHasBeenConnected,
                response.NtpSyncSucceeded,
                response.NtpSyncHasSucceeded,
                response.CloudConnected,
                response.CloudHasBeenConnected
            );
        }

        internal PhysicalAddress GetWiFiMacAddress() {
            var response = (GetWifiMacAddressResponse)Link.Send(new GetWifiMacAddressMessage(Address));
            return new PhysicalAddress(response.MacAddress);
        }

        /// <summary>
        /// Polls the synchronous MAC read on a pool thread until the device reports a non-zero
        /// address or the timeout passes. On timeout the caller receives the six-byte zero address
        /// instead of an exception.
        /// </summary>
        public async Task<PhysicalAddress> GetWiFiMacAddressAsync(int timeoutMs = 3000) {
            CancellationTokenSource cancellationTokenSource = new();
            cancellationTokenSource.CancelAfter(timeoutMs);
            // NoAddress serves two purposes: it is the loop's "not yet available" marker and the
            // value returned when the task is cancelled.
            PhysicalAddress NoAddress = new PhysicalAddress(new byte[6]);
            try {
                PhysicalAddress macAddress = new PhysicalAddress(new byte[6]);
                await Task.Run(() => {
                    while (macAddress.Equals(NoAddress)) {
                        // The loop breaks on cancellation instead of throwing. A timeout in the
                        // middle of polling therefore returns the last value read, which is still
                        // the zero address.
                        if (cancellationTokenSource.Token.IsCancellationRequested) {
                            break;
                        }
                        macAddress = GetWiFiMacAddress();
                        // The pool thread blocks for 100 ms between reads. With the default 3000
                        // ms, that allows at most about 30 polls, fewer because each Send also
                        // takes time.
                        Task.Delay(100).Wait();
                    }
                }, cancellationTokenSource.Token);
                return macAddress;
            } catch (TaskCanceledException) {
                return NoAddress;
            }
        }

        /// <summary>
        /// The response is not inspected, so nothing confirms that the device changed state.
        /// </summary>
        internal void SetWiFiInactive() {
            Link.Send(new SetWifiInactiveMessage(Address));
        }

        internal ClientPorts GetClientPorts() {
            var response = (GetWifiClientPortsResponse)Link.Send(new GetWifiClientPortsMessage(Address));
            return new ClientPorts(response.Base, response.Range);
        }

        /// <summary>
        /// Works like SetWiFiIpSettings: null fields keep the device's current values. For example,
        /// if BasePort is 5000 and Range is null, the set message carries 5000 and the range read
        /// from the device.
        /// </summary>
        internal void SetClientPorts(ClientPorts clientPorts) {
            var message = new GetWifiClientPortsMessage(Address);
            var currentClientPorts = Link.Send(message) as GetWifiClientPortsResponse;
            var setClientPorts = new ClientPorts(clientPorts.BasePort ?? currentClientPorts!.Base,
                clientPorts.Range ?? currentClientPorts!.Range);

            // Both .Value calls have a value, because each field falls back to the value read from
            // the device when the caller left it null.
            var setMessage =
                new SetWifiClientPortsMessage(Address, setClientPorts.BasePort.Value, setClientPorts.Range.Value);
            var setResponse = Link.Send(setMessage) as SetWifiClientPortsResponse;
            if (setResponse!.Base != setMessage.Base || setResponse.Range != setMessage.Range) {
                throw new DataWriteException(setMessage, setResponse);
            }
        }

        #endregion WiFi

        /// <summary>
        /// The device stores ExpirationDate as Unix time, and UnixTimeHelper converts it to a
        /// DateTime here.
        /// </summary>
        public WiFiSettings GetWiFiSettings() {
            var message = new GetWifiSettingsMessage(Address);
            var response = Link.Send(message) as GetWifiSettingsResponse;

            return new WiFiSettings(response!.Enabled,
                response.TestEnabled,
                response.LocationDataEnabled,
                response.SendDataEnabled,
                UnixTimeHelper.ConvertToDateTime(response.ExpirationDate));
        }

        public void SetWiFiSettings(WiFiSettings settings) {
            var message = new GetWifiSettingsMessage(Address);
            var currentSettings = Link.Send(message) as GetWifiSettingsResponse;
            uint expirationDate;
            // If no date is given, the raw Unix value read from the device is written back
            // unchanged, so the date never passes through a DateTime conversion.
            if (!settings.ExpirationDate.HasValue) {
                expirationDate = currentSettings!.ExpirationDate;
            } else {
                expirationDate = UnixTimeHelper.ConvertToUnixTime(settings.ExpirationDate.Value);
            }

            var setMessage = new SetWifiSettingsMessage(Address,
                settings.Enabled ?? currentSettings!.Enabled,
                settings.TestEnabled ?? currentSettings!.TestEnabled,
                settings.LocationDataEnabled ?? currentSettings!.LocationDataEnabled,
                settings.SendDataEnabled ?? currentSettings!.SendDataEnabled,
                expirationDate);
            var setResponse = Link.Send(setMessage) as SetWifiSettingsResponse;
            // Every field must match its echo. Unlike the WiFi setters, a mismatch here throws
            // ConfigWriteException.
            if (setResponse!.Enabled != setMessage.Enabled ||
                setResponse.TestEnabled != setMessage.TestEnabled ||
                setResponse.LocationDataEnabled != setMessage.LocationDataEnabled ||
                setResponse.SendDataEnabled != setMessage.SendDataEnabled ||
                setResponse.ExpirationDate != setMessage.ExpirationDate) {
                throw new ConfigWriteException(setMessage, setResponse);
            }
        }

        /// <summary>
        /// The device, not this host, sends the ping to the given address. The return value reports
        /// whether the device got a reply.
        /// </summary>
        internal bool Ping(IPAddress address) {
            var pingRequest = new WifiPingRequestMessage(Address, address.GetAddressBytes());
            var pingResponse = (WifiPingRequestResponse)Link.Send(pingRequest);
            return pingResponse.Replied;
        }

        /// <summary>
        /// Reads the scan results one entry per request. The device reports the total count and the
        /// index of the entry just returned, and the next request asks for the index after it.
        /// </summary>
        internal ScanResult GetScanResult() {
            var apInfo = new List<ApInfo>();

            byte numberOfSsids = 0;
            byte current = 0;
            // The loop body runs before the check, so the first response's entry is always added.
            do {
                var message = new GetWifiScanResultMessage(Address, current);
                var response = (GetWifiScanResultResponse)Link.Send(message);

                numberOfSsids = response.Total;
                // For example, with a total of 3 the requests ask for indexes 0, 1 and 2. After
                // the third response, current is 3 and the loop ends with three entries.
                current = (byte)(response.Number + 1);

                apInfo.Add(
                    new ApInfo(
                        new PhysicalAddress(response.Result.Bssid),
                        response.Result.Rssi));
            } while (current < numberOfSsids);

            return new ScanResult(apInfo);
        }

        /// <summary>
        /// The target weight is given in kilograms as a short. The device must echo the same value,
        /// or ConfigWriteException is thrown.
        /// </summary>
        public void SetTrainerTarget(short targetWeightKg) {
            var request = new SetTrainerTargetMessage(Address, targetWeightKg);
            var response = Link.Send(request) as SetTrainerTargetResponse;

            if (request.TargetWeightKg != response!.TargetWeightKg) {
                throw new ConfigWriteException(request, response);
            }
        }

        /// <summary>
        /// The device must echo the same action, or ConfigWriteException is thrown.
        /// </summary>
        public void SendTrainerAction(TrainerAction action) {
            var request = new TrainerActionMessage(Address, action);
            var response = Link.Send(request) as TrainerActionResponse;

            if (request.Action != response!.Action) {
                throw new ConfigWriteException(request, response);
            }
        }

        /// <summary>
        /// Returns the protocol response itself, without mapping it to a model type.
        /// </summary>
        public GetTrainerStateResponse GetTrainerStateResponse() {
            var request = new GetTrainerStateMessage(Address);
            var response = Link.Send(request) as GetTrainerStateResponse;
            return response!;
        }

        /// <summary>
        /// Reports this variant's board type, which separates it from MpcBasic.
        /// </summary>
        public override PcbBoard GetModulePcbBoardType() {
            return PcbBoard.MpcAdvanced;
        }
    }
}
