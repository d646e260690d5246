/*
 * Reads and writes the settings of a third generation product by translating between setting
 * objects and the registers and parameters of its motor-safety, aux and communication modules, all
 * reached through the Product property. Getters read from the first module of the relevant kind
 * via First(), so they throw InvalidOperationException when the product has no module of that
 * kind. Most setters loop over every module of that kind so that all copies hold the same value.
 * Several settings are stored as fixed parameter values and decoded only on an exact match,
 * falling back to an Unknown or Off value. GetWiFiConfig and SetWiFiConfig build on the
 * single-field Wi-Fi methods, and SetWiFiConfig places its writes between reboots of every
 * communication module.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen.Communication;
using ValtabexBuzzerLevel = Valtabex.Message.Enums.BuzzerLevel;

namespace Valtabex.Core.Features.Settings
{
    /// <summary>
    /// A facade to the setting on third generation products
    /// </summary>
    internal class SettingsThirdGen : ISettingsThirdGen
    {
        /// <summary>
        /// Register values for the horizontal speed. GetHorizontalConfig decodes a register only
        /// when it exactly matches one of these three, and SetHorizontalConfig encodes the enum
        /// back to the same values, so reading after a write returns the speed that was written.
        /// </summary>
        private const ushort NormalSpeedHorizontal = 800;
        private const ushort ReducedSpeedHorizontal = 589;
        private const ushort SlowSpeedHorizontal = 271;

        /// <summary>
        /// Values written to the HoistType motor-safety parameter for the delayed-turbo flag.
        /// GetTurboDelayedSettings treats any value of 5000 or more as on, so 40, or anything up to
        /// 4999, reads back as off.
        /// </summary>
        private const ushort TurboDelayMsNormal = 5000;
        private const ushort TurboDelayMsOff = 40;

        /// <summary>
        /// IsSlowVariant compares the first motor-safety module's lift speed against this value: 39
        /// counts as slow, and 40 or more does not.
        /// </summary>
        private const ushort LowestNormalLiftingSpeed = 40; // Below this it is a slow lift

        /// <summary>
        /// Buzzer duty cycle values. Zero is also the fallback in both directions: an unrecognized
        /// register reads as off, and an unrecognized level writes 0.
        /// </summary>
        private const ushort BuzzerLevelNormal = 68;
        private const ushort BuzzerLevelMin = 15;
        private const ushort BuzzerLevelOff = 0;

        /// <summary>
        /// Three parameter triples that identify a charge method. The two permanent triples share
        /// yellow time 15 and beep time 60 and differ only in the beep count, 3 against 0. Docking
        /// uses 0, 0 and 100.
        /// </summary>
        private const ushort NoChargeYellowTimePermanentCharging = 15;
        private const ushort NoChargeBeepTimePermanentCharging = 60;
        private const ushort NumOfNoChargeBeepsPermanentCharging = 3;
        private const ushort NoChargeYellowTimePermanentChargingMuted = 15;
        private const ushort NoChargeBeepTimePermanentChargingMuted = 60;
        private const ushort NumOfNoChargeBeepsPermanentChargingMuted = 0;
        private const ushort NoChargeYellowTimeDockCharging = 0;
        private const ushort NoChargeBeepTimeDockCharging = 0;
        private const ushort NumOfNoChargeBeepsDockCharging = 100;

        /// <summary>
        /// Must be assigned before any other member is used, because every method dereferences it
        /// to find the modules.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Reads only the first motor-safety module. SetBatterySettings writes the same object to
        /// every module, so the first module stands for all of them.
        /// </summary>
        public BatterySettings GetBatterySettings() => Product.GetMotorSafetyModules()
                                                        .First()
                                                        .GetBatterySettings();

        public void SetBatterySettings(BatterySettings settings)
        {
            // Writes the same settings object to every motor-safety module. If there are no such
            // modules, nothing is written and no error is raised.
            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetBatterySettings(settings);
        }

        public HorizontalConfig GetHorizontalConfig()
        {
            // The speed comes from the first aux module, while the motor count comes from the
            // first motor-safety module.
            ushort speedRegister = Product.GetAuxModules()
                                    .First()
                                    .GetHorizontalSpeed();
            // Decoding uses exact matches only. A register of 800 gives Normal, 589 gives Reduced
            // and 271 gives Slow. Any other value, such as the 0 written for an unknown speed,
            // gives Unknown.
            var speed = speedRegister switch
            {
                ReducedSpeedHorizontal => HorizontalSpeed.Reduced,
                SlowSpeedHorizontal => HorizontalSpeed.Slow,
                NormalSpeedHorizontal => HorizontalSpeed.Normal,
                _ => HorizontalSpeed.Unknown
            };

            var noOfMotors = Product.GetMotorSafetyModules()
                                        .First()
                                        .GetNumberOfHorizontalMotors();

            return new HorizontalConfig(speed, noOfMotors);
        }

        public void SetHorizontalConfig(HorizontalConfig horizontalSettings)
        {
            // Each part of the config is optional. A null NumberOfMotors or Speed leaves that
            // register untouched on every module, so a caller can change one part without the
            // other.
            if (horizontalSettings.NumberOfMotors != null)
            {
                foreach (var motorsafety in Product.GetMotorSafetyModules())
                    motorsafety.SetNumberOfHorizontalMotors(horizontalSettings.NumberOfMotors.Value);
            }

            if (horizontalSettings.Speed != null)
            {
                // Unknown, or any other enum value, writes 0, which GetHorizontalConfig later
                // decodes as Unknown.
                ushort speed = horizontalSettings.Speed switch
                {
                    HorizontalSpeed.Normal => NormalSpeedHorizontal,
                    HorizontalSpeed.Reduced => ReducedSpeedHorizontal,
                    HorizontalSpeed.Slow => SlowSpeedHorizontal,
                    _ => 0
                };

                // The speed is written to every aux module, whereas the motor count went to the
                // motor-safety modules.
                foreach (var auxmodule in Product.GetAuxModules())
                    auxmodule.SetHorizontalSpeed(speed);
            }
        }

        public ushort GetLiftSpeedMillimetersPerSecond() => Product.GetMotorSafetyModules()
                                                                .First()
                                                                .GetLiftSpeedMillimetersPerSecond();

        /// <summary>
        /// The same speed is written to every motor-safety module; GetLiftSpeedMillimetersPerSecond
        /// and IsSlowVariant read it back from the first one.
        /// </summary>
        public void SetLiftSpeedMillimetersPerSecond(ushort speed)
        {
            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetLiftSpeedMillimetersPerSecond(speed);
        }

        /// <summary>
        /// Derived from the lift speed of the first motor-safety module: 39 gives true, while 40 or
        /// more gives false.
        /// </summary>
        public bool IsSlowVariant() => GetLiftSpeedMillimetersPerSecond() < LowestNormalLiftingSpeed;

        /// <summary>
        /// The turbo settings are read as one object from the first motor-safety module and written
        /// whole to each module.
        /// </summary>
        public LiftTurboSettings GetLiftTurboSettings() => Product.GetMotorSafetyModules()
                                                           .First()
                                                           .GetLiftTurboSettings();

        public void SetLiftTurboSettings(LiftTurboSettings settings)
        {
            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetLiftTurboSettings(settings);
        }

        public bool GetTurboDelayedSettings()
        {
            // The delay flag is stored in the HoistType motor-safety parameter. Its raw value is
            // compared with a threshold rather than matched exactly, so 6000 also reads as
            // delayed.
            var turboDelayMilliseconds = Product.GetMotorSafetyModules()
                                                .First()
                                                .GetMotorsafetyParameter(MotorsafetyParameter.HoistType)
                                                .Value;

            return turboDelayMilliseconds >= TurboDelayMsNormal;
        }

        public void SetTurboDelayedSettings(bool turboDelayet)
        {
            // True writes 5000 and false writes 40, each to every motor-safety module.
            var delay = turboDelayet ? TurboDelayMsNormal : TurboDelayMsOff;

            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.HoistType, delay);
        }

        public ValtabexBuzzerLevel GetBuzzerLevel()
        {
            // Reads through GetBuzzerLevel on the first module, while SetBuzzerLevel writes the
            // BuzzerDutyCycle parameter on each module.
            var indication = Product.GetMotorSafetyModules()
                                         .First()
                                         .GetBuzzerLevel();

            // A register of 15 maps to low and 68 maps to normal. Zero, or any other value, maps
            // to off, so 40 also reads as off.
            return indication switch
            {
                BuzzerLevelMin => ValtabexBuzzerLevel.BUZZER_LEVEL_LOW,
                BuzzerLevelOff => ValtabexBuzzerLevel.BUZZER_LEVEL_OFF,
                BuzzerLevelNormal => ValtabexBuzzerLevel.BUZZER_LEVEL_NORMAL,
                _ => ValtabexBuzzerLevel.BUZZER_LEVEL_OFF
            };
        }

        public void SetBuzzerLevel(ValtabexBuzzerLevel level)
        {
            // Any level other than low and normal, including off, writes 0.
            var value = level switch
            {
                ValtabexBuzzerLevel.BUZZER_LEVEL_LOW => BuzzerLevelMin,
                ValtabexBuzzerLevel.BUZZER_LEVEL_NORMAL => BuzzerLevelNormal,
                _ => BuzzerLevelOff
            };

            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.BuzzerDutyCycle, value);
        }

        /// <summary>
        /// Date, hoist id and service settings are stored on the communication modules. Each getter
        /// reads the first module, and each setter writes to all of them.
        /// </summary>
        public DateTime GetHoistDateTime() => Product.GetCommModules()
                                              .First()
                                              .GetHoistDateTime();

        public void SetHoistDateTime(DateTime dateTime)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetHoistDateTime(dateTime);
        }

        public string GetHoistId() => Product.GetCommModules()
                                      .First()
                                      .GetHoistId();

        public void SetHoistId(string id)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetHoistId(id);
        }

        public ServiceSettings GetServiceSettings() => Product.GetCommModules()
                                                        .First()
                                                        .GetServiceSettings();

        public void SetServiceSettings(ServiceSettings serviceSettings)
        {
            // Only NextServiceDate.Value is taken from the settings; no other member of
            // ServiceSettings is written here.
            foreach (var commModule in Product.GetCommModules())
                commModule.SetNextServiceDate(serviceSettings.NextServiceDate.Value);
        }

        /// <summary>
        /// Any nonzero ServiceStop value counts as enabled, so values other than the 60 written by
        /// the setter also read as true.
        /// </summary>
        public bool GetServiceExpiredWarningSoundEnabled() => Product.GetMotorSafetyModules()
                                                                .First()
                                                                .GetMotorsafetyParameter(MotorsafetyParameter.ServiceStop)
                                                                .Value != 0;

        public void SetServiceExpiredWarningSoundEnabled(bool enabled)
        {
            // Enabling writes 60 and disabling writes 0 to ServiceStop on every motor-safety
            // module.
            ushort value = enabled ? (ushort)60 : (ushort)0;
            foreach (var motorsafety in Product.GetMotorSafetyModules())
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.ServiceStop, value);
        }

        /// <summary>
        /// Reads the first motor-safety module for the given role, which defaults to the leader
        /// hoist.
        /// </summary>
        public MotorCalibration GetMotorCalibration(HoistRole hoistRole = HoistRole.LeaderHoist) =>
            Product.GetMotorSafetyModules(hoistRole)
                .First()
                .GetMotorCalibration();

        public void SetMotorCalibration(MotorCalibration calibration, HoistRole? hoistRole = null)
        {
            // The role, null unless the caller supplies one, is passed unchanged to
            // GetMotorSafetyModules, and the calibration is written to each module it returns.
            foreach (var motorsafety in Product.GetMotorSafetyModules(hoistRole))
                motorsafety.SetMotorCalibration(calibration);
        }

        public ProductInfo GetHoistProductInfo() => Product.GetMotorSafetyModules()
                                                     .First()
                                                     .GetHoistProductInfo();

        public void SetHoistProductInfo(ProductInfo productInfo)
        {
            // Unlike the other setters, this writes product info only to the first motor-safety
            // module.
            Product.GetMotorSafetyModules()
                .First()
                .SetHoistProductInfo(productInfo);
        }

        public HoistSettings GetHoistSettings() => Product.GetMotorSafetyModules()
                                                 .First()
                                                 .GetHoistSettings();

        public string GetSwLabel() => (string)Product.GetMotorSafetyModules()
                                          .First()
                                          .GetHoistSoftwareLabel();

        public string GetStrapsLiftMotorsHorizontalMotors()
        {
            // The register is split in decimal: its last digit is the variant. A variant above 2
            // is subtracted, so 123 becomes 120, while 122 and 120 are returned unchanged.
            const ushort typeMask = 10;
            var extraInfoRegister = Product.GetMotorSafetyModules()
                                            .First()
                                            .GetMotorsafetyParameter(MotorsafetyParameter.Lifttype3)
                                            .Value;
            var variant = (ushort)(extraInfoRegister % typeMask);

            extraInfoRegister = (ushort)(variant > 2 ? extraInfoRegister - variant : extraInfoRegister);

            // The result is the decimal text of the register after any trimming, for example
            // "120".
            return extraInfoRegister.ToString();
        }

        public ChargeMethod GetHoistChargingMethod()
        {
            // Each of the three parameters is read separately from the first motor-safety module,
            // with one module lookup per read.
            ushort noChargeYellowTime = Product.GetMotorSafetyModules()
                                        .First()
                                        .GetMotorsafetyParameter(MotorsafetyParameter.NoChargeYellowTime)
                                        .Value;

            ushort noChargeBeepTime = Product.GetMotorSafetyModules()
                                        .First()
                                        .GetMotorsafetyParameter(MotorsafetyParameter.NoChargeBeepTime)
                                        .Value;

            ushort noOfNoChargeBeeps = Product.GetMotorSafetyModules()
                                          .First()
                                          .GetMotorsafetyParameter(MotorsafetyParameter.NoOfNoChargeBeeps)
                                          .Value;

            // The checks run in this order. The permanent and muted triples differ only in beep
            // count, so all three values must match: 15, 60, 3 gives Permanent, and 15, 60, 0
            // gives PermanentMuted.
            if (noChargeYellowTime == NoChargeYellowTimePermanentCharging &&
                noChargeBeepTime == NoChargeBeepTimePermanentCharging &&
                noOfNoChargeBeeps == NumOfNoChargeBeepsPermanentCharging)
            {
                return ChargeMethod.Permanent;
            }

            if (noChargeYellowTime == NoChargeYellowTimePermanentChargingMuted &&
                noChargeBeepTime == NoChargeBeepTimePermanentChargingMuted &&
                noOfNoChargeBeeps == NumOfNoChargeBeepsPermanentChargingMuted)
            {
                return ChargeMethod.PermanentMuted;
            }

            // Docking ignores the beep time and needs only yellow time 0 and 100 beeps, so 0, 25,
            // 100 still reads as Docking. Any other combination gives Unknown.
            if (noChargeYellowTime == NoChargeYellowTimeDockCharging &&
                noOfNoChargeBeeps == NumOfNoChargeBeepsDockCharging)
            {
                return ChargeMethod.Docking;
            }

            return ChargeMethod.Unknown;
        }

        public void SetHoistChargingMethod(ChargeMethod chargeMethod)
        {
            ushort noChargeYellowTime;
            ushort noChargeBeepTime;
            ushort noOfNoChargeBeeps;

            // Unknown, or any unlisted method, returns before anything is written, so every module
            // keeps its existing parameters.
            switch (chargeMethod)
            {
                case ChargeMethod.Permanent:
                    noChargeYellowTime = NoChargeYellowTimePermanentCharging;
                    noChargeBeepTime = NoChargeBeepTimePermanentCharging;
                    noOfNoChargeBeeps = NumOfNoChargeBeepsPermanentCharging;
                    break;
                case ChargeMethod.PermanentMuted:
                    noChargeYellowTime = NoChargeYellowTimePermanentChargingMuted;
                    noChargeBeepTime = NoChargeBeepTimePermanentChargingMuted;
                    noOfNoChargeBeeps = NumOfNoChargeBeepsPermanentChargingMuted;
                    break;
                case ChargeMethod.Docking:
                    noChargeYellowTime = NoChargeYellowTimeDockCharging;
                    noChargeBeepTime = NoChargeBeepTimeDockCharging;
                    noOfNoChargeBeeps = NumOfNoChargeBeepsDockCharging;
                    break;
                default:
                    return;
            }

            // All three parameters are written to one module before moving to the next, so each
            // module receives the complete triple that GetHoistChargingMethod matches.
            foreach (var motorsafety in Product.GetMotorSafetyModules())
            {
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.NoChargeYellowTime, noChargeYellowTime);
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.NoChargeBeepTime, noChargeBeepTime);
                motorsafety.SetMotorsafetyParameter(MotorsafetyParameter.NoOfNoChargeBeeps, noOfNoChargeBeeps);
            }
        }

        /// <summary>
        /// The Wi-Fi getters read the first communication module, and the matching setters write
        /// the same value to every one.
        /// </summary>
        public string GetWpaPsk() => Product.GetCommModules()
                                     .First()
                                     .GetWiFiWpaPsk();

        public void SetWpaPsk(string pwd)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiWpaPsk(pwd);
        }

        public string GetEapPassword() => Product.GetCommModules()
                                         .First()
                                         .GetWiFiEAPPassword();

        public void SetEapPassword(string key)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiEAPPassword(key);
        }

        public string GetEapUserName() => Product.GetCommModules()
                                            .First()
                                            .GetWiFiEAPUserName();

        public void SetEapUsername(string usrName)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiEAPUserName(usrName);
        }

        public string GetHostName() => Product.GetCommModules()
                                        .First()
                                        .GetWiFiHostName();

        public void SetHostName(string url)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiHostName(url);
        }

        public IpSettings GetIPSettings()
        {
            // Each value is a separate read of the first communication module.
            var dnsMode = Product.GetCommModules()
                                .First()
                                .GetWiFiDNSMode();

            var ipAddress = Product.GetCommModules()
                                    .First()
                                    .GetWiFiHoistIPAddress();

            var netmask = Product.GetCommModules()
                            .First()
                            .GetWiFiSubnetIPAddress();

            var gateway = Product.GetCommModules()
                            .First()
                            .GetWiFiGatewayIPAddress();

            IPAddress dns1;
            IPAddress dns2;
            if (dnsMode == DnsMode.Auto)
            {
                dns1 = new IPAddress(0);
                dns2 = new IPAddress(0);
            }
            else
            {
                dns1 = Product.GetCommModules()
                    .First()
                    .GetWiFiDNSIPAddress1();

                dns2 = Product.GetCommModules()
                    .First()
                    .GetWiFiDNSIPAddress2();
            }

            bool dhcp = ipAddress.Equals(new IPAddress(0));

            return new IpSettings(dhcp, ipAddress, netmask, gateway, dns1, dns2);
        }

        public void SetIPSettings(IpSettings ipSettings)
        {
            foreach (var commModule in Product.GetCommModules())
            {
                if (ipSettings.Dhcp == true)
                {
                    commModule.SetWiFiHoistIPAddress(new IPAddress(0));
                }
                else
                {
                    commModule.SetWiFiHoistIPAddress(ipSettings.Address);
                }

                commModule.SetWiFiSubnetIPAddress(ipSettings.Netmask);
                commModule.SetWiFiGatewayIPAddress(ipSettings.Gateway);
                if (ipSettings.PreferredDns.Equals(new IPAddress(0))) // Auto Mode
                {
                    commModule.SetWiFiDNSIPAddress1(ipSettings.PreferredDns);
                    commModule.SetWiFiDNSIPAddress2(ipSettings.AlternativeDns);
                    commModule.SetWiFiDNSMode(DnsMode.Auto);
                }
                else
                {
                    commModule.SetWiFiDNSMode(DnsMode.Manual);
                    commModule.SetWiFiDNSIPAddress1(ipSettings.PreferredDns);
                    commModule.SetWiFiDNSIPAddress2(ipSettings.AlternativeDns);
                }
                
            }
        }

        public string GetSsid() => Product.GetCommModules()
                                    .First()
                                    .GetWiFiSsid();

        public void SetSsid(string ssid)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiSsid(ssid);
        }

        public Message.Enums.ProtectionMode GetProtectionMode() => Product.GetCommModules()
                                                                .First()
                                                                .GetWiFiProtectionMode();

        public void SetProtectionMode(Message.Enums.ProtectionMode protectionMode)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiProtectionMode(protectionMode);
        }

        public Message.Enums.EapMethod GetEapMethod() => Product.GetCommModules()
                                                            .First()
                                                            .GetWiFiEapMethod();

        public void SetEapMethod(Message.Enums.EapMethod method)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiEapMethod(method);
        }

        public Message.Enums.WifiBand GetBand() => Product.GetCommModules()
                                                .First()
                                                .GetWiFiBand();

        public void SetBand(Message.Enums.WifiBand band)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiBand(band);
        }

        public UInt16 GetHostPort() => Product.GetCommModules()
                                        .First()
                                        .GetWiFiHostPort();

        public void SetHostPort(UInt16 port)
        {
            foreach (var commModule in Product.GetCommModules())
                commModule.SetWiFiHostPort(port);
        }

        public WiFiConfig GetWiFiConfig()
        {
            // Client ports are not read from any module and are always reported as 0 and 0. Three
            // of the string fields are empty, and the final flag is false.
            ClientPorts ports = new(0,0);

            // Each getter call reads the first communication module again; GetIPSettings alone
            // makes four to six reads.
            var setting = new WiFiConfig(GetWpaPsk(),
                                     GetEapPassword(),
                                     GetEapUserName(),
                                     string.Empty,
                                     GetHostName(),
                                     string.Empty,
                                     GetIPSettings(),
                                     GetSsid(),
                                     string.Empty,
                                     GetProtectionMode(),
                                     GetEapMethod(),
                                     GetBand(),
                                     ports,
                                     GetHostPort(),
                                     false);

            return setting;
        }

        public void SetWiFiConfig(WiFiConfig wiFiConfig)
        {
            // Set WiFi inactive until the new Settings are in force  
            SetInactive();

            // The credentials are written first. The remaining network and host settings follow
            // after a pause.
            SetWpaPsk(wiFiConfig.WpaPsk);
            SetEapPassword(wiFiConfig.EapPassword);
            SetEapUsername(wiFiConfig.EapUserName);

            // Blocks the calling thread for 200 ms between the credential writes and the remaining
            // writes.
            Thread.Sleep(200);
            // These writes run in a fixed order, and the host name comes from HostNameClm. Fields
            // of WiFiConfig that are not listed here are not written.
            SetIPSettings(wiFiConfig.IPSettings);
            SetSsid(wiFiConfig.Ssid);
            SetProtectionMode(wiFiConfig.ProtectionMode);
            SetEapMethod(wiFiConfig.EapMethod);
            SetBand(wiFiConfig.Band);
            SetHostName(wiFiConfig.HostNameClm);
            SetHostPort(wiFiConfig.HostPort);

            // Set Wifi Active
            foreach (var commModule in Product.GetCommModules())
                commModule.Reboot();

        }

        /// <summary>
        /// Reboots every communication module before SetWiFiConfig writes anything. This is the
        /// same call SetWiFiConfig makes as its final step.
        /// </summary>
        private void SetInactive()
        {
            // According to the function spec., we only need to send the "Reboot = Userset + SetActive" using the current username and password
            foreach (var commModule in Product.GetCommModules())
                commModule.Reboot();
        }
    }
}
