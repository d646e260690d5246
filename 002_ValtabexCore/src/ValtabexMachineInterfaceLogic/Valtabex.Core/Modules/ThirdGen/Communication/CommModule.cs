/*
 * Gives service software typed access to a hoist's communication board. Each public method builds
 * a request addressed to this module, sends it through the shared Link and turns the typed reply
 * into a date, id, statistic or network setting. Most wireless setters for enums, the port and
 * addresses use one pattern: send a write with control byte 0, read the value back with control
 * byte 0x80, compare, and retry up to three times before throwing ValueWriteException. The DNS
 * settings share one message type whose control byte selects the address slot or mode, so the
 * private DNS helpers check the mode before an address write and restore Auto afterwards. Log
 * download and clearing hold exclusive access to the product link for their whole run and release
 * it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.ThirdGen;
using Valtabex.Core.Extensions;
using Valtabex.Core.ModuleHandler.ThirdGen.Clm;
using Valtabex.Core.ModuleHandler.ThirdGen.WiFi;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.WiFi;
using DnsMode = Valtabex.Core.Enums.DnsMode;

namespace Valtabex.Core.Modules.ThirdGen.Communication
{
    public abstract class CommModule : ThirdGenModule
    {
        private const int NumberOfLogItemsInStep = 10;
        /// <summary>
        /// Send-then-verify rounds each verified setter makes. If the readback matches in the first
        /// round, the setter returns after one send; three mismatches end in ValueWriteException.
        /// </summary>
        private const int NumberOfWriteAttempts = 3;

        public CommModule(DestinationAddress address) : base(address)
        {
        }

        /// <summary>
        /// The legacy flag alone picks the board type, and no request is sent.
        /// </summary>
        public override PcbBoard GetModulePcbBoardType()
        {
            if (HasFlag<ModuleFlags.ThirdGen.LegacyCommModuleFlag>())
            {
                return PcbBoard.CommunicationLegacy;
            }
            else
            {
                return PcbBoard.Communication;
            }
        }

        /// <summary>
        /// A module with the legacy flag gets an empty string and no request goes out. Otherwise
        /// the module's own SerialNo is returned as sent.
        /// </summary>
        public override string GetModulePcbaSerial()
        {
            if (HasFlag<ModuleFlags.ThirdGen.LegacyCommModuleFlag>())
            {
                return string.Empty;
            }
            var response = (GetSerialResponse)Link.Send(new GetSerialMessage(Address));

            return response.SerialNo;
        }

        public ScalePosition GetScalePosition()
        {
            var request = new GetParameterMessage(Address, 0, 5);
            // Requests a parameter block with the arguments 0 and 5 and casts only the first
            // returned value to ScalePosition. The `as` cast gives null for any other reply type,
            // so a mismatched reply shows up as a NullReferenceException rather than an
            // invalid-cast error; the same holds for every `as` cast below.
            return (ScalePosition)(Link.Send(request) as GetParameterResponse).Parameters[0];
        }

        public DateTime GetHoistDateTime()
        {
            var request = new GetTimeMessage(Address);
            var response = Link.Send(request) as GetTimeResponse;
            // The module reports date and time as two packed numbers. The date number is unpacked
            // to a DateTime first, and the time-of-day from the second number is then added to it.
            return response.Date.UnpackNumberDate().AddTimeFromNumber(response.Time);
        }

        public void SetHoistDateTime(DateTime dateTime)
        {
            // Packs the date and the time-of-day into separate numeric fields, the same split that
            // GetHoistDateTime unpacks.
            var message = new SetTimeMessage(Address, dateTime.PackDateToNumber(), dateTime.PackTimeToNumber());
            Link.Send(message);
        }

        public Model.ServiceSettings GetServiceSettings()
        {
            var response = Link.Send(new GetServiceMessage(Address)) as GetServiceResponse;

            // The reply's ServiceDate becomes NextServiceDate, and LastServiceDate maps across
            // unchanged.
            return new Model.ServiceSettings()
            {
                LastServiceDate = response.LastServiceDate.UnpackNumberDate(),
                NextServiceDate = response.ServiceDate.UnpackNumberDate()
            };
        }

        public void SetNextServiceDate(DateTime nextServiceDate)
        {
            // Only the calendar date is packed. Taking `.Date` drops any time-of-day, so 14:30 on
            // a given day stores the same value as midnight.
            var message = new SetServiceMessage(Address, nextServiceDate.Date.PackDateToNumber());
            Link.Send(message);
        }

        public string GetHoistId()
        {
            // The reply field can carry NUL padding. Trim('\0') strips NULs from both ends, so the
            // padding does not show up in the returned id.
            return (Link.Send(new GetHoistIdMessage(Address)) as GetHoistIdResponse).HoistId.Trim('\0');
        }

        public void SetHoistId(string id)
        {
            var message = new SetHoistIdMessage(Address, id);
            Link.Send(message);
        }

        public ushort GetTotalLiftsLastWeek()
        {
            var message = new LastWeekMessage(Address);
            // The `as` cast on the reply is the same kind as in the other getters; the value is
            // returned exactly as the module counted it.
            return (Link.Send(message) as LastWeekResponse).LastWeek;
        }

        public ushort GetAvgLiftPerWeek()
        {
            var message = new AverageWeekMessage(Address);
            return (Link.Send(message) as AverageWeekResponse).AvgLiftWeek;
        }

        public void ClearWeeklyStatistics()
        {
            // Sends the ClearAll function code, 0x02, cast to a byte.
            var message = new StatClearMessage(Address, (byte)ClearStatisticsFunction.ClearAll);
            Link.Send(message);
        }

        /// <summary>
        /// Downloads the logs in blocks. The first block also reports the total count, and later
        /// blocks are requested until the collected count reaches that total. Progress is reported
        /// before each further block and cancellation is checked after each one. Exclusive access
        /// is held across every block. On cancellation an OperationCanceledException is thrown, and
        /// the entries gathered so far are not returned.
        /// </summary>
        internal IReadOnlyList<ClmLogEntryThirdGen> GetAllCLMLogs(Valtabex.Core.EventHandlers.LogStatusEventHandler eventHandler = null, System.Threading.CancellationToken token = default)
        {
            try
            {
                Product.Link.AcquireExclusiveAcess();

                var handler = new ClmLogHandlerThirdGen();

                // The starting value is replaced by the handler's out parameter before it is read.
                uint? totalCountFromModule = 0;
                var fullLogs = new List<ClmLogEntryThirdGen>();

                fullLogs.AddRange(handler.GetFirstBlockOfLogs(Link, Address, out totalCountFromModule).ToList());

                // When the module gives no total, the loop has no end condition. Only the first
                // block is returned.
                if (!totalCountFromModule.HasValue)
                {
                    return fullLogs;
                }

                // Compares a nullable uint with the count. For example, if the first block holds
                // 10 of 25 entries, the loop runs while the count is 10 and 20, and it stops once
                // a block brings it to 25 or more.
                while (fullLogs.Count < totalCountFromModule)
                {
                    if (eventHandler != null)
                    {
                        // The callback receives (collected, total), with the total narrowed to
                        // int.
                        eventHandler.Invoke(fullLogs.Count, (int)totalCountFromModule.Value);
                    }

                    System.Console.WriteLine($"count: {fullLogs.Count}      total: {totalCountFromModule}");

                    fullLogs.AddRange(handler.GetNextBlockOfLogs(Link, Address, totalCountFromModule.Value).ToList());

                    // Cancellation is checked only after a block has arrived, so a request to
                    // cancel takes effect at the next block boundary and never in the middle of a
                    // transfer.
                    token.ThrowIfCancellationRequested();
                }

                return fullLogs;
            }
            finally
            {
                // Runs on a normal return, on the early return for an unknown total, on
                // cancellation and on any send failure. Without it, the link would stay
                // exclusively held.
                Product.Link.ReleaseExclusiveAccess();
            }
        }

        /// <summary>
        /// Clears the logs while holding the same exclusive access as the download, so the two
        /// cannot overlap through this class.
        /// </summary>
        internal void ClearAllCLMLogs()
        {
            try
            {
                Product.Link.AcquireExclusiveAcess();

                var handler = new ClmLogHandlerThirdGen();

                handler.ClearClmLogs(Link, Address);
            }
            finally
            {
                Product.Link.ReleaseExclusiveAccess();
            }
        }

        internal void LogLift(byte durationS, ushort weightHg, ushort lengthCm)
        {
            // The values go into the message unchanged; durationS is a byte, so it cannot exceed
            // 255.
            var message = new LogLiftMessage(Address, durationS, weightHg, lengthCm);
            Link.Send(message);
        }

        private static System.Net.IPAddress GetIp(string ip)
        {
            if (System.Net.IPAddress.TryParse(ip, out var address))
            {
                return address;
            }

            return new System.Net.IPAddress(0);
        }

        public void ResetWiFiConfiguration()
        {
            // A reset is requested through the password configuration message with the argument 1.
            // The wrapper expects a plain WifiMessageResponse and carries an explicit
            // SetTime(6000), which no other wireless request in this class sets.
            var message = new RequestWrapper(new WifiMessageConfigPassword(Address, SourceAddress.Service_PC, 1)).SetResponse(typeof(WifiMessageResponse)).SetTime(6000);
            Link.Send(message);
        }

        public Features.WiFi.WiFiProcessState GetWiFiStatus()
        {
            var message = new GetWiFiStatusMessageGen3(Address);
            var response = Link.Send(message) as GetWiFiStatusResponseGen3;
            // Copies every status field into WiFiProcessState. GetThirdGenWiFiVersion and
            // GetWiFiErrorCode reuse this call.
            return new Features.WiFi.WiFiProcessState(response.LastSuccessfulCommand, response.CurrentCommand, response.LastErrorCode, response.ExpectedCommand, response.WiFiModuleType, response.WiFiFwVersion);
        }

        public Model.HoistIPStatus GetWiFiIPStatus()
        {
            var message = new GetIpStatusMessage(Address);
            var response = Link.Send(message) as GetIpStatusResponse;
            // Copies the reply fields into HoistIPStatus unchanged, with no local parsing.
            return new Model.HoistIPStatus(response.HoistIpAddress, response.Subnet, response.GatewayAddress, response.DnsAddress, response.ConnectedToWiFi, response.ConnectedToInternet, response.ConnectedToCloud);
        }

        public Model.FoundNetworkInfo GetWiFiFoundNetworkInfo()
        {
            var message = new GetWiFiInfoMessage(Address);
            var response = Link.Send(message) as GetWiFiInfoResponse;
            return new Model.FoundNetworkInfo(response.RssiValue, response.SecurityMode, response.Band, response.Channel, response.ApMacAddress);
        }

        public string GetWiFiEAPUserName()
        {
            // The free-text settings are read and written through WiFiConfigurationStringHandler,
            // keyed by message type. Unlike the typed setters, this class adds no readback check
            // for them.
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_EAP_USERNAME, Address, Link);
        }

        public string GetWiFiEAPPassword()
        {
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_EAP_PASSWORD, Address, Link);
        }

        public void SetWiFiEAPUserName(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_EAP_USERNAME, value, Address, Link);
        }

        public void SetWiFiEAPPassword(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_EAP_PASSWORD, value, Address, Link);
        }

        public string GetWiFiHostName()
        {
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_HOST_URL, Address, Link);
        }

        public void SetWiFiHostName(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_HOST_URL, value, Address, Link);
        }

        public string GetWiFiEAPKey()
        {
            // Uses the same MESS_WIFI_EAP_PASSWORD type as GetWiFiEAPPassword, so the two getters
            // send identical requests.
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_EAP_PASSWORD, Address, Link);
        }

        public void SetWiFiEAPKey(string value)
        {
            // Writes through the same message type as SetWiFiEAPPassword.
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_EAP_PASSWORD, value, Address, Link);
        }

        public string GetWiFiWpaPsk()
        {
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_WPA_PSK, Address, Link);
        }

        public void SetWiFiWpaPsk(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_WPA_PSK, value, Address, Link);
        }

        public string GetWiFiCustomerId()
        {
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_CUSTOMER_ID, Address, Link);
        }

        public void SetWiFiCustomerId(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_CUSTOMER_ID, value, Address, Link);
        }

        public string GetWiFiSsid()
        {
            return WiFiConfigurationStringHandler.Read(MessageType.MESS_WIFI_AP_SSID, Address, Link);
        }

        public void SetWiFiSsid(string value)
        {
            WiFiConfigurationStringHandler.Write(MessageType.MESS_WIFI_AP_SSID, value, Address, Link);
        }

        /// <summary>
        /// Gets the wifi area
        /// </summary>
        public WifiArea GetWiFiArea()
        {
            // Getters pass control byte 0x80 and expect the reply as the same message type, which
            // carries the value. Setters pass 0 plus the new value and expect a
            // WifiMessageResponse.
            var message = new RequestWrapper(new WifiMessageArea(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageArea));

            return (Link.Send(message) as WifiMessageArea).Area;
        }

        /// <summary>
        /// Sets the wifi area
        /// </summary>
        /// <param name="area">Area</param>
        public void SetWiFiArea(WifiArea area)
        {
            var message = new RequestWrapper(new WifiMessageArea(Address, SourceAddress.Service_PC, 0, area))
                .SetResponse(typeof(WifiMessageResponse));

            // Each round sends the write and then issues a separate read to verify it. For
            // example, a mismatch after the first send and a match after the second returns after
            // two sends. An exception from Link inside the loop ends the retries at once.
            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // Enum values are compared directly; the verifying read is a full request of its
                // own.
                if (GetWiFiArea() == area) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi band
        /// </summary>
        public WifiBand GetWiFiBand()
        {
            var message = new RequestWrapper(new WifiMessageBand(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageBand));

            return (Link.Send(message) as WifiMessageBand).Band;
        }

        /// <summary>
        /// Sets the wifi band
        /// </summary>
        /// <param name="band">Band</param>
        public void SetWiFiBand(WifiBand band)
        {
            var message = new RequestWrapper(new WifiMessageBand(Address, SourceAddress.Service_PC, 0, band))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                if (GetWiFiBand() == band) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi EAP method
        /// </summary>
        public EapMethod GetWiFiEapMethod()
        {
            var message = new RequestWrapper(new WifiMessageEap(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageEap));

            return (Link.Send(message) as WifiMessageEap).EapMethod;
        }

        /// <summary>
        /// Sets the wifi EAP method
        /// </summary>
        /// <param name="method">EAP method</param>
        public void SetWiFiEapMethod(EapMethod method)
        {
            var message = new RequestWrapper(new WifiMessageEap(Address, SourceAddress.Service_PC, 0, method))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                if (GetWiFiEapMethod() == method) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi gateway IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiGatewayIPAddress()
        {
            var message = new RequestWrapper(new WifiMessageGateway(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageGateway));

            return GetIp((Link.Send(message) as WifiMessageGateway).Gateway);
        }

        /// <summary>
        /// Sets the wifi gateway IP address
        /// </summary>
        /// <param name="address">New gateway IP</param>
        public void SetWiFiGatewayIPAddress(System.Net.IPAddress address)
        {
            // address.ToString() runs before anything is sent, so a null address throws
            // NullReferenceException without contacting the module.
            var message = new RequestWrapper(new WifiMessageGateway(Address, SourceAddress.Service_PC, 0, address.ToString()))
                    .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // Compares the string forms, so two different IPAddress instances holding the same
                // address count as equal.
                if (GetWiFiGatewayIPAddress().ToString().Equals(address.ToString())) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi hoist IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiHoistIPAddress()
        {
            var message = new RequestWrapper(new WifiMessageIp(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageIp));

            return GetIp((Link.Send(message) as WifiMessageIp).Ip);
        }

        /// <summary>
        /// Sets the wifi hoist IP address
        /// </summary>
        /// <param name="address">IP address</param>
        public void SetWiFiHoistIPAddress(System.Net.IPAddress address)
        {
            var message = new RequestWrapper(new WifiMessageIp(Address, SourceAddress.Service_PC, 0, address.ToString()))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // Same string comparison as the gateway setter, applied to the value read back
                // from the hoist address.
                if (GetWiFiHoistIPAddress().ToString().Equals(address.ToString())) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi host IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiHostIPAddress()
        {
            var message = new RequestWrapper(new WifiMessageHostIp(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageHostIp));

            return GetIp((Link.Send(message) as WifiMessageHostIp).Ip);
        }

        /// <summary>
        /// Sets the wifi host IP address
        /// </summary>
        /// <param name="address">IP address</param>
        public void SetWiFiHostIPAddress(System.Net.IPAddress address)
        {
            var message = new RequestWrapper(new WifiMessageHostIp(Address, SourceAddress.Service_PC, 0, address.ToString()))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // Verifies against the host address read back through WifiMessageHostIp.
                if (GetWiFiHostIPAddress().ToString().Equals(address.ToString())) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi subnet IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiSubnetIPAddress()
        {
            var message = new RequestWrapper(new WifiMessageSubnet(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageSubnet));

            return GetIp((Link.Send(message) as WifiMessageSubnet).Subnet);
        }

        /// <summary>
        /// Sets the wifi subnet IP address
        /// </summary>
        /// <param name="address">New subnet IP</param>
        public void SetWiFiSubnetIPAddress(System.Net.IPAddress address)
        {
            var message = new RequestWrapper(new WifiMessageSubnet(Address, SourceAddress.Service_PC, 0, address.ToString()))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // Verifies against the subnet read back through WifiMessageSubnet.
                if (GetWiFiSubnetIPAddress().ToString().Equals(address.ToString())) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi DNS 1 IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiDNSIPAddress1()
        {
            // The DnsOne flag selects the first DNS slot in the shared DNS message.
            return GetWiFiDNSIPAddress(WiFiMessageControlFlag.DnsOne);
        }

        /// <summary>
        /// Sets the wifi DNS 1 IP address
        /// </summary>
        /// <param name="address">IP address</param>
        public void SetWiFiDNSIPAddress1(System.Net.IPAddress address)
        {
            // Passes preserveMode as true, so if the module reported Auto before the write, Auto
            // is set again afterwards.
            SetWiFiDNSIPAddress(address, WiFiMessageControlFlag.DnsOne, true);
        }

        /// <summary>
        /// Gets the wifi DNS 2 IP address
        /// </summary>
        public System.Net.IPAddress GetWiFiDNSIPAddress2()
        {
            return GetWiFiDNSIPAddress(WiFiMessageControlFlag.DnsTwo);
        }

        /// <summary>
        /// Sets the wifi DNS 2 IP address
        /// </summary>
        /// <param name="address">IP address</param>
        public void SetWiFiDNSIPAddress2(System.Net.IPAddress address)
        {
            SetWiFiDNSIPAddress(address, WiFiMessageControlFlag.DnsTwo, true);
        }

        /// <summary>
        /// Gets the wifi MAC address
        /// </summary>
        public System.Net.NetworkInformation.PhysicalAddress GetWiFiMACAddress()
        {
            var message = new RequestWrapper(new WifiMessageMacAddress(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageMacAddress));

            // The MAC address comes back already parsed on the reply message, so it does not go
            // through GetIp.
            return (Link.Send(message) as WifiMessageMacAddress).MacAddress;
        }

        /// <summary>
        /// Gets the wifi DNS mode
        /// </summary>
        public DnsMode GetWiFiDNSMode()
        {
            var message = new RequestWrapper(new WifiMessageDns(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageDns));

            // Only the DnsAuto bit of the returned control byte is tested. Any overlap gives Auto;
            // every other control byte, whatever else it holds, gives Manual, so this getter never
            // returns Skip.
            if ((((int)(Link.Send(message) as WifiMessageDns).ControlByte & (int)WiFiMessageControlFlag.DnsAuto) > 0))
            {
                return DnsMode.Auto;
            }
            else
            {
                return DnsMode.Manual;
            }
        }

        /// <summary>
        /// Sets the wifi DNS mode
        /// </summary>
        /// <param name="mode">DNS mode</param>
        public void SetWiFiDNSMode(DnsMode mode)
        {
            // Modes outside these three cases fall through and send nothing.
            switch (mode)
            {
                case DnsMode.Auto:
                    SetWiFiDNSModeToAuto();
                    break;

                case DnsMode.Skip:
                    SetWiFiDNSModeToSkip();
                    break;

                // No dedicated manual message exists. The first DNS address is rewritten with
                // preserveMode false, so the mode is not put back to Auto afterwards.
                case DnsMode.Manual:
                    // The current first address is read first so that the rewrite leaves the
                    // address itself unchanged.
                    var address = GetWiFiDNSIPAddress(WiFiMessageControlFlag.DnsOne);
                    SetWiFiDNSIPAddress(address, WiFiMessageControlFlag.DnsOne, false);
                    break;
            }
        }

        /// <summary>
        /// Gets the Wifi host port
        /// </summary>
        public ushort GetWiFiHostPort()
        {
            var message = new RequestWrapper(new WifiMessageHostPort(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageHostPort));

            return (Link.Send(message) as WifiMessageHostPort).PortNumber;
        }

        /// <summary>
        /// Sets the Wifi host port
        /// </summary>
        /// <param name="port">Port number</param>
        public void SetWiFiHostPort(ushort port)
        {
            var message = new RequestWrapper(new WifiMessageHostPort(Address, SourceAddress.Service_PC, 0, port))
                .SetResponse(typeof(WifiMessageResponse));

            // The port is verified by direct comparison of the number read back through
            // GetWiFiHostPort.
            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                if (GetWiFiHostPort() == port) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Gets the wifi protection mode
        /// </summary>
        public ProtectionMode GetWiFiProtectionMode()
        {
            var message = new RequestWrapper(new WifiMessageProtection(Address, SourceAddress.Service_PC, 0x80))
                    .SetResponse(typeof(WifiMessageProtection));

            return (Link.Send(message) as WifiMessageProtection).Protection;
        }

        /// <summary>
        /// Sets the wifi protection mode
        /// </summary>
        /// <param name="protectionMode">Protection mode</param>
        public void SetWiFiProtectionMode(ProtectionMode protectionMode)
        {
            var message = new RequestWrapper(new WifiMessageProtection(Address, SourceAddress.Service_PC, 0, protectionMode))
                .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // The protection mode is verified by comparing the enum read back through
                // GetWiFiProtectionMode.
                if (GetWiFiProtectionMode() == protectionMode) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Writes one DNS slot and verifies it by reading the same slot back. When preserveMode is
        /// true and the module reported Auto beforehand, the finally block sets Auto again whether
        /// the write succeeded or threw. An exception raised by that restore replaces any
        /// ValueWriteException from the write.
        /// </summary>
        private void SetWiFiDNSIPAddress(System.Net.IPAddress address, WiFiMessageControlFlag dnsAddress, bool preserveMode)
        {
            bool wasSetToAuto = false;
            if (preserveMode)
            {
                wasSetToAuto = (GetWiFiDNSMode() == DnsMode.Auto);
            }

            // 0 | flag is just the slot flag: the write form of the control byte, with 0x80 clear.
            var message = new RequestWrapper(new WifiMessageDns(Address, SourceAddress.Service_PC, (byte)(0 | (byte)dnsAddress), address.ToString())).SetResponse(typeof(WifiMessageResponse));

            try
            {
                for (var i = 0; i < NumberOfWriteAttempts; ++i)
                {
                    Link.Send(message);

                    if (GetWiFiDNSIPAddress(dnsAddress).ToString().Equals(address.ToString()))
                    {
                        return;
                    }
                }

                throw new ValueWriteException(message);
            }
            finally
            {
                if (wasSetToAuto)
                {
                    SetWiFiDNSModeToAuto();
                }
            }
        }

        private System.Net.IPAddress GetWiFiDNSIPAddress(WiFiMessageControlFlag dnsAddress)
        {
            var message = new RequestWrapper(new WifiMessageDns(Address, SourceAddress.Service_PC, (byte)(0x80 | (byte)dnsAddress)))
                .SetResponse(typeof(WifiMessageDns));

            return GetIp((Link.Send(message) as WifiMessageDns).Dns);
        }

        /// <summary>
        /// Sets the wifi DNS mode to Auto
        /// </summary>
        private void SetWiFiDNSModeToAuto()
        {
            // Sends the control byte holding only the DnsAuto flag, with no address.
            var message = new RequestWrapper(new WifiMessageDns(Address, SourceAddress.Service_PC, (byte)WiFiMessageControlFlag.DnsAuto))
                    .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                // The 100 ms pause between the write and the read-back, used only by the two mode
                // setters, gives up to 300 ms of waiting in total before the exception.
                System.Threading.Thread.Sleep(100);
                if (GetWiFiDNSMode() == DnsMode.Auto) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Sets the wifi DNS mode to Skip
        /// </summary>
        private void SetWiFiDNSModeToSkip()
        {
            var message = new RequestWrapper(new WifiMessageDns(Address, SourceAddress.Service_PC, (byte)WiFiMessageControlFlag.DnsSkip))
                    .SetResponse(typeof(WifiMessageResponse));

            for (var i = 0; i < NumberOfWriteAttempts; ++i)
            {
                Link.Send(message);
                System.Threading.Thread.Sleep(100);
                // Verification compares against default(DnsMode), the zero-valued member, rather
                // than DnsMode.Skip.
                if (GetWiFiDNSMode() == default(DnsMode)) return;
            }
            throw new ValueWriteException(message);
        }

        /// <summary>
        /// Sends the same status request as GetWiFiStatus but returns only the module type, without
        /// building a WiFiProcessState.
        /// </summary>
        internal WiFiModuleType GetWiFiModuleType()
        {
            var message = new GetWiFiStatusMessageGen3(Address);
            return ((Link.Send(message) as GetWiFiStatusResponseGen3).WiFiModuleType);
        }

        internal string GetThirdGenWiFiVersion()
        {
            // Each call sends a full status request. Calling this and GetWiFiErrorCode one after
            // the other costs two round trips.
            return GetWiFiStatus().WiFiFwVersion;
        }

        internal ThirdGenWiFiErrors GetWiFiErrorCode()
        {
            // Casts the raw last error code from the status reply to ThirdGenWiFiErrors.
            return (ThirdGenWiFiErrors)GetWiFiStatus().LastErrorCode;
        }

        /// <summary>
        /// Function codes for StatClearMessage, sent as a single byte.
        /// </summary>
        private enum ClearStatisticsFunction
        {
            ClearWeeklyLifts = 0x01,
            ClearAll = 0x02
        }
    }
}
