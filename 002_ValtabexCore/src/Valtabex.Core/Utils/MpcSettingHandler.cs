/*
 * Copies hoist configuration between MPC controllers reached over an ILink and a Hoist object that
 * holds one string-keyed dictionary per controller address. GetHoistWithSettings sends one Get
 * request per setting group to the leader, and also to the follower on MPC3 products. It fills a
 * cloned default Setting for each controller and stores it; the follower's dictionary keeps only
 * entries that compare different from the leader's. SetSettings walks the stored addresses in
 * ascending order and merges each dictionary into one shared Setting through
 * MergeDictionaryIntoSetting before sending the matching Set requests, so later addresses inherit
 * earlier values. Counters are moved by building Get and Set message types from MpcCounter names
 * with reflection, and SetAllSettings writes counters before settings.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.ModuleHandler.Mpc.WiFi;
using Valtabex.Core.Utils;
using Valtabex.Message;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Link;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Valtabex.Core.Utils
{
    /// <summary>
    /// Has no instance fields; the only shared state is the static SettingProperties array, so one
    /// instance can serve several products in turn.
    /// </summary>
    public class MpcSettingHandler
    {

        /// <summary>
        /// Reflected once per process from Setting's public properties. Its names are the
        /// dictionary keys written by GetSettingAsDictionary and the only keys
        /// MergeDictionaryIntoSetting honours, so a property added to Setting flows through both
        /// directions without further code.
        /// </summary>
        private static PropertyInfo[] SettingProperties = typeof(Setting).GetProperties();
        /// <summary>
        /// Returns a Hoist whose settings list holds one AddressSetting per queried controller, in
        /// query order: leader first, then follower. Every request is a blocking link.Send. If a
        /// response has another type, the as-cast yields null and the next property read throws
        /// NullReferenceException, which aborts the whole read.
        /// </summary>
        public Hoist GetHoistWithSettings(Product product, Setting defaultSetting)
        {
            ILink link = product.Link;
            Hoist hoist = new Hoist();
            // Fallback only; it is replaced by the type the leader reports in its hoist settings
            // further down.
            hoist.productType = product.Type; //default
            hoist.settings = new List<AddressSetting>();
            List<DestinationAddress> addresses = new List<DestinationAddress>();
            addresses.Add(DestinationAddress.Mpc_Leader);
            // Only MPC3 has a second controller to read; every other type yields a single-entry
            // settings list.
            if (product.Type == ProductType.MPC3)
            {
                addresses.Add(DestinationAddress.Mpc_Follower);
            }
            foreach (DestinationAddress add in addresses)
            {
                // A fresh clone per address keeps one controller's values out of the other.
                // Setting properties that are not read below keep their default values.
                Setting setting = (Setting)defaultSetting.Clone();
                GetLiftTurboSettingsResponse turboSet = link.Send(new GetLiftTurboSettingsMessage(add)) as GetLiftTurboSettingsResponse;
                setting.TurboEnabled = turboSet.Enabled;
                setting.TurboStartLimitGram = turboSet.StartLimitGram;
                setting.TurboStopLimitGram = turboSet.StopLimitGram;
                setting.TurboStartLimitWatt = turboSet.StartLimitWatt;
                setting.TurboStopLimitWatt = turboSet.StopLimitWatt;
                setting.TurboSpeedMmPerS = turboSet.SpeedMmPerS;
                setting.TurboToggleDelayMs = turboSet.ToggleDelayMs;
                GetClmSettingsResponse clmset = link.Send(new GetClmSettingsMessage(add)) as GetClmSettingsResponse;
                setting.ClmEnabled = clmset.Enabled;
                setting.ClmFeatureExpirationDate = clmset.ExpirationDate;
                GetServiceSettingsResponse serviceSettings = link.Send(new GetServiceSettingsMessage(add)) as GetServiceSettingsResponse;
                setting.ServiceEnabled = serviceSettings.Enabled;
                setting.ServiceLastServiceDate = serviceSettings.LastServiceDate;
                setting.ServiceNextServiceDate = serviceSettings.NextServiceDate;
                setting.ServiceFeatureExpirationDate = serviceSettings.ExpirationDate;
                GetBatterySettingsResponse batSet = link.Send(new GetBatterySettingsMessage(add)) as GetBatterySettingsResponse;
                setting.BatteryLevelCharged = batSet.LevelCharged;
                setting.BatteryLevelLow = batSet.LevelLow;
                setting.BatteryLevelCriticalUnloaded = batSet.LevelCriticalUnloaded;
                setting.BatteryLevelCriticalLoaded = batSet.LevelCriticalLoaded;
                setting.BatteryLevelHypercritical = batSet.LevelHypercritical;
                setting.BatteryResistanceMilliohm = batSet.ResistanceMilliohm;
                setting.BatterySurgeTimeMs = batSet.SurgeTimeMs;
                setting.BatteryDeadTimeMs = batSet.DeadTimeMs;
                GetTrainerSettingsResponse trainSet = link.Send(new GetTrainerSettingsMessage(add)) as GetTrainerSettingsResponse;
                setting.TrainerEnabled = trainSet.Enabled;
                setting.TrainerMaxTrainingTimeS = trainSet.MaxTrainingTimeS;
                setting.TrainerFeatureExpirationDate = trainSet.ExpirationDate;
                GetHoistSettingsResponse hoistSet = link.Send(new GetHoistSettingsMessage(add)) as GetHoistSettingsResponse;
                setting.HoistSwlKg = hoistSet.SwlKg;
                setting.HoistDualMotor = hoistSet.DualMotor;
                // Only the leader decides the hoist's product type; the type the follower reports
                // is not used.
                if (add == DestinationAddress.Mpc_Leader)
                {
                    hoist.productType = hoistSet.Type;
                }
                setting.HoistStandbyTimeS = hoistSet.StandbyTimeS;
                setting.HoistTwinEnabled = hoistSet.Twin;
                GetLiftSettingsResponse liftSet = link.Send(new GetLiftSettingsMessage(add)) as GetLiftSettingsResponse;
                setting.LiftNormalSpeedMmPerS = liftSet.NormalSpeedMmPerS;
                GetHoistIdResponse hoistIdResponse = link.Send(new GetHoistIdMessage(add)) as GetHoistIdResponse;
                setting.HoistId = hoistIdResponse.HoistId;
                GetNotificationSettingsResponse notSet = link.Send(new GetNotificationSettingsMessage(add)) as GetNotificationSettingsResponse;
                // Enum-typed response fields are stored as bytes in Setting; SetSettings casts
                // them back to their enum types when writing.
                setting.NotificationBuzzerLevel = (byte)notSet.BuzzerLevel;
                GetHoistProductInfoResponse prodInfo = link.Send(new GetHoistProductInfoMessage(add)) as GetHoistProductInfoResponse;
                // Stored as long here; SetSettings casts it back to ulong for
                // SetHoistProductInfoMessage.
                setting.SerialNumber = (long)prodInfo.SerialNumber;
                if (add == DestinationAddress.Mpc_Leader)
                {
                    // Taken from the leader only. SetSettings writes this one product number to
                    // every address.
                    hoist.productNumber = prodInfo.ProductNumber;
                }
                GetScaleSettingsResponse scaleSet = link.Send(new GetScaleSettingsMessage(add)) as GetScaleSettingsResponse;
                setting.ScaleType = (byte)scaleSet.ScaleType;
                setting.ScaleFeatureExpirationDate = scaleSet.ExpirationDate;
                GetMotorCalibrationResponse calibSet = link.Send(new GetMotorCalibrationMessage(add)) as GetMotorCalibrationResponse;
                setting.LiftMotorGainMwPerKg = calibSet.GainMwPerKg;
                setting.LiftMotorPowerOffsetWatt = calibSet.OffsetWatt;
                setting.LiftMotorOverloadLimitWatt = (long)calibSet.OverloadLimitWatt;
                GetChargerSettingsResponse chargerSet = link.Send(new GetChargerSettingsMessage(add)) as GetChargerSettingsResponse;
                setting.SuppressWarningChargerOff = chargerSet.SuppressWarningChargerOff;
                setting.SuppressWarningChargerOn = chargerSet.SuppressWarningChargerOn;
                setting.SuppressWarningChargerOffBuzzer = chargerSet.SuppressWarningChargerOffBuzzer;
                setting.StandbyOnChargerOn = chargerSet.StandbyOnChargerOn;
                GetHorizontalSettingsResponse horizSet = link.Send(new GetHorizontalSettingsMessage(add)) as GetHorizontalSettingsResponse;
                setting.HorizontalSpeedPct = horizSet.SpeedPct;
                setting.HorizontalMotorEnabled = horizSet.Enabled;
                setting.HorizontalAmountOfMotors = horizSet.NumberOfMotors;
                GetIrSettingsResponse irSet = link.Send(new GetIrSettingsMessage(add)) as GetIrSettingsResponse;
                setting.IrEnabled = irSet.Enabled;
                setting.IrChannel = (byte)irSet.Channel;
                GetWifiSettingsResponse wifiSet = link.Send(new GetWifiSettingsMessage(add)) as GetWifiSettingsResponse;
                setting.WifiEnabled = wifiSet.Enabled;
                setting.WifiTestEnabled = wifiSet.TestEnabled;
                setting.WifiLocationDataEnabled = wifiSet.LocationDataEnabled;
                setting.WifiSendDataEnabled = wifiSet.SendDataEnabled;
                setting.WifiFeatureExpirationDate = wifiSet.ExpirationDate;
                GetWifiBandResponse bandSet = link.Send(new GetWifiBandMessage(add)) as GetWifiBandResponse;
                setting.WifiBand = (byte)bandSet.Band;
                // Text values are read through MpcWiFiConfigurationStringHandler with the Get
                // message type instead of a typed response class.
                setting.WifiSsid = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_SSID, add, link);
                GetWifiIpSettingsResponse ipSet = link.Send(new GetWifiIpSettingsMessage(add)) as GetWifiIpSettingsResponse;
                setting.WifiDhcpEnabled = ipSet.Ip.DhcpEnabled;
                // Each byte[] address becomes dotted decimal text, or an empty string when fewer
                // than four bytes arrive.
                setting.WifiIp = GetAddress(ipSet.Ip.Address);
                setting.WifiNetmask = GetAddress(ipSet.Ip.Netmask);
                setting.WifiGateway = GetAddress(ipSet.Ip.Gateway);
                setting.WifiPreferredDns = GetAddress(ipSet.Ip.PreferredDns);
                setting.WifiAlternativeDns = GetAddress(ipSet.Ip.AlternativeDns);
                setting.WifiApUsername = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_EAP_USERNAME, add, link);
                setting.WifiApPassword = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_EAP_PASSWORD, add, link);
                setting.WifiCloudDeviceId = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_DEVICE_ID, add, link);
                setting.WifiCloudHostName = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_HOST_NAME, add, link);
                GetWifiSecurityModeResponse secMode = link.Send(new GetWifiSecurityModeMessage(add)) as GetWifiSecurityModeResponse;
                setting.WifiSecurityMode = (byte)secMode.Mode;
                GetWifiEapMethodResponse eapMeth = link.Send(new GetWifiEapMethodMessage(add)) as GetWifiEapMethodResponse;
                setting.WifiEapMethod = (byte)eapMeth.MethodType;
                setting.WifiPrivateKeyPassword = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_PRIVATE_KEY_PASSWORD, add, link);
                setting.WifiNtpHostName = MpcWiFiConfigurationStringHandler.Read(MessageType.MPC_MESSAGE_GET_WIFI_NTP_HOST, add, link);
                GetInstallationMotorSettingsResponse instMot = link.Send(new GetInstallationMotorSettingsMessage(add)) as GetInstallationMotorSettingsResponse;
                setting.InstallationMotorMaxLoadToInstallWatt = instMot.MaxLoadToInstallWatt;
                setting.InstallationMotorOverloadedWatt = instMot.OverloadedWatt;
                setting.InstallationMotorBlockedWatt = instMot.BlockedWatt;
                setting.InstallationMotorDirectionDiffWatt = instMot.DirectionDiffWatt;
                setting.InstallationMotorEnabled = instMot.Enabled;

                // hoist.settings[0] is the leader's dictionary, because the leader is always
                // queried first. For the leader itself this is null, which makes
                // GetSettingAsDictionary store every property; the follower gets only the entries
                // that differ.
                var oldSetting = hoist.settings.Count > 0 ? hoist.settings[0].setting : null;
                hoist.settings.Add(new AddressSetting { address = (int)add, setting = GetSettingAsDictionary(setting, oldSetting) });
            }
            return hoist;
        }

        /// <summary>
        /// Builds a map from property name to boxed value for every SettingProperties entry. With
        /// settingLeader null the map is complete. Otherwise a key is kept only when settingLeader
        /// contains it and the object-typed != check on the two values reports a difference, so a
        /// key missing from the leader map is dropped.
        /// </summary>
        private Dictionary<string, object> GetSettingAsDictionary(Setting setting, Dictionary<string, object> settingLeader = null)
        {
            Dictionary<string, object> settingDictionary = new Dictionary<string, object>();

            foreach (var prop in SettingProperties)
            {
                // A nullable property that holds a value comes back boxed as its underlying type;
                // an empty one comes back as null.
                object value = setting.GetType().GetProperty(prop.Name).GetValue(setting, null);

                if (settingLeader != null)
                {
                    if (settingLeader.ContainsKey(prop.Name) && settingLeader[prop.Name] != value)
                        settingDictionary.Add(prop.Name, value);
                }
                else
                    settingDictionary.Add(prop.Name, value);
            }

            return settingDictionary;
        }

        /// <summary>
        /// Turns the first four bytes into dotted decimal text and ignores any bytes past index 3.
        /// Arrays shorter than four give an empty string, which the string overload turns back into
        /// four zero bytes.
        /// </summary>
        private string GetAddress(byte[] ip)
        {
            if (ip.Length < 4 || ip.Equals(new byte[4]))
            {
                return "";
            }
            return string.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);
        }

        private byte[] GetAddress(string ip, DestinationAddress module)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return new byte[4];
            }
            string[] parts = ip.Split('.');
            if (parts.Length == 4)
            {
                try
                {
                    return new byte[] { byte.Parse(parts[0]), byte.Parse(parts[1]), byte.Parse(parts[2]), byte.Parse(parts[3]) };
                }
                catch
                {
                    return new byte[4];
                }
            }
            else
                return new byte[4];
        }



        /// <summary>
        /// Overwrites properties of baseSetting in place from a loosely typed dictionary, whose
        /// values may arrive as text or boxed as a different numeric type. The parser is picked
        /// from the runtime type of the property's current value. A property that is currently null
        /// therefore matches no branch and ends in NotSupportedException, so baseSetting must
        /// already hold a value for every key being merged. Keys that are not Setting property
        /// names are ignored.
        /// </summary>
        public void MergeDictionaryIntoSetting(Setting baseSetting, Dictionary<string, object> newSetting)
        {
            foreach (var prop in SettingProperties)
            {
                if (newSetting.ContainsKey(prop.Name))
                {
                    try
                    {
                        var obj = newSetting[prop.Name];
                        var type = baseSetting.GetType().GetProperty(prop.Name);
                        var value = baseSetting.GetType().GetProperty(prop.Name).GetValue(baseSetting);
                        if (value is int)
                        {
                            // Goes through ToString, so a value boxed as long and the text "5"
                            // both parse to 5. A null entry becomes "" and int.Parse throws
                            // FormatException, which the catch reports as a parse failure.
                            baseSetting.GetType().GetProperty(prop.Name).SetValue(baseSetting, int.Parse(obj?.ToString() ?? ""));
                        }
                        else if (value is long)
                        {
                            baseSetting.GetType().GetProperty(prop.Name).SetValue(baseSetting, long.Parse(obj?.ToString() ?? ""));
                        }
                        else if (value is byte)
                        {
                            baseSetting.GetType().GetProperty(prop.Name).SetValue(baseSetting, Byte.Parse(obj?.ToString() ?? ""));
                        }
                        else if (value is bool)
                        {
                            // Unlike the numeric branches, text that is not true or false leaves
                            // the current value unchanged instead of failing.
                            if (bool.TryParse(obj?.ToString() ?? "", out var result))
                                baseSetting.GetType().GetProperty(prop.Name).SetValue(baseSetting, result);
                        }
                        else if (value is string)
                        {
                            // A null entry makes ToString throw NullReferenceException, which the
                            // catch below wraps.
                            baseSetting.GetType().GetProperty(prop.Name).SetValue(baseSetting, obj.ToString());
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Every failure for any property, including NotSupportedException,
                        // surfaces as this one exception with the cause inside. Properties merged
                        // before the failure stay changed.
                        throw new Exception("Not possible to parse settings file", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the stored settings to each address in hoist.settings, from the lowest address
        /// number to the highest. With setServiceDateAndWiFi false, each controller is given the
        /// leader's current service dates. All Wi-Fi network configuration is skipped except the
        /// device id.
        /// </summary>
        public void SetSettings(Product product, Hoist hoist, Setting defaultSetting, bool setServiceDateAndWiFi, Dictionary<string, object> reducedSpeedSettings = null)
        {
            var productType = hoist.productType;
            var link = product.Link;
            // Cloned once, outside the loop, so each address's dictionary is merged on top of what
            // earlier addresses left. A diff-only dictionary, like the follower's from
            // GetHoistWithSettings, is completed by the full dictionary processed before it.
            Setting setting = (Setting)defaultSetting.Clone();
            // The ascending address order decides which dictionary is merged first and so serves
            // as the base for the next.
            foreach (var addrSet in hoist.settings.OrderBy(x => x.address))
            {

                MergeDictionaryIntoSetting(setting, addrSet.setting);

                // The int address is narrowed to byte before it becomes a DestinationAddress.
                DestinationAddress address = (DestinationAddress)(byte)addrSet.address;
                // Merged after the address's own dictionary, so these entries override the stored
                // values for every address.
                if (reducedSpeedSettings != null)
                {
                    MergeDictionaryIntoSetting(setting, reducedSpeedSettings);
                }
                bool rebootNeeded = false;
                // Only turning twin mode on at the leader triggers a reboot; turning it off or
                // leaving it unchanged does not. The current value must be read before
                // SetHoistSettingsMessage overwrites it.
                if (address == DestinationAddress.Mpc_Leader)
                {
                    bool currentTwin = (link.Send(new GetHoistSettingsMessage(address)) as GetHoistSettingsResponse).Twin;
                    if (currentTwin != setting.HoistTwinEnabled)
                    {
                        if ((bool)setting.HoistTwinEnabled)
                        {
                            rebootNeeded = true;
                        }
                    }
                }
                // productType comes from the Hoist rather than from Setting, so every address
                // receives the leader's type.
                link.Send(new SetHoistSettingsMessage(address, (ushort)setting.HoistSwlKg, (bool)setting.HoistDualMotor, productType, (ushort)setting.HoistStandbyTimeS, (bool)setting.HoistTwinEnabled));
                if (rebootNeeded)
                {
                    // Runs after the new twin flag has been sent and before the remaining settings
                    // are written.
                    product.GetModule<LeaderMpcAdvanced>().Reboot(true);
                }
                // Sets the controller clock to the current UTC time, converted to Unix time by
                // UnixTimeHelper.
                link.Send(new SetRtcMessage(address, UnixTimeHelper.ConvertToUnixTime(DateTime.UtcNow)));
                link.Send(new SetLiftTurboSettingsMessage(address, (bool)setting.TurboEnabled, (uint)setting.TurboStartLimitGram, (uint)setting.TurboStopLimitGram, (uint)setting.TurboStartLimitWatt, (uint)setting.TurboStopLimitWatt, (ushort)setting.TurboSpeedMmPerS, (ushort)setting.TurboToggleDelayMs));
                link.Send(new SetClmSettingsMessage(address, (bool)setting.ClmEnabled, (uint)setting.ClmFeatureExpirationDate));
                uint last = (uint)setting.ServiceLastServiceDate;
                uint next = (uint)setting.ServiceNextServiceDate;
                // Reads from the leader even while writing the follower, so both controllers
                // receive the leader's current dates.
                if (!setServiceDateAndWiFi)
                {
                    GetServiceSettingsResponse currentServiceRes = link.Send(new GetServiceSettingsMessage(DestinationAddress.Mpc_Leader)) as GetServiceSettingsResponse;
                    last = currentServiceRes.LastServiceDate;
                    next = currentServiceRes.NextServiceDate;
                }
                link.Send(new SetServiceSettingsMessage(address, last, next, (bool)setting.ServiceEnabled, (uint)setting.ServiceFeatureExpirationDate));
                // GetHoistWithSettings never reads BatteryLevelLowTrainer, so its value comes from
                // defaultSetting or from the merged dictionaries.
                link.Send(new SetBatterySettingsMessage(address, (ushort)setting.BatteryLevelCharged, (ushort)setting.BatteryLevelLow, (ushort)setting.BatteryLevelCriticalUnloaded, (ushort)setting.BatteryLevelCriticalLoaded, (ushort)setting.BatteryLevelHypercritical, (ushort)setting.BatteryResistanceMilliohm, (ushort)setting.BatterySurgeTimeMs, (ushort)setting.BatteryDeadTimeMs, (ushort)setting.BatteryLevelLowTrainer));
                link.Send(new SetTrainerSettingsMessage(address, (bool)setting.TrainerEnabled, (ushort)setting.TrainerMaxTrainingTimeS, (uint)setting.TrainerFeatureExpirationDate));
                link.Send(new SetLiftSettingsMessage(address, (ushort)setting.LiftNormalSpeedMmPerS));

                link.Send(new SetHoistIdMessage(address, setting.HoistId));

                // .Value unwraps these nullable byte properties, so a property still null after
                // merging throws InvalidOperationException here.
                link.Send(new SetNotificationSettingsMessage(address, (BuzzerLevel)setting.NotificationBuzzerLevel.Value));
                link.Send(new SetHoistProductInfoMessage(address, (ulong)setting.SerialNumber, hoist.productNumber));
                link.Send(new SetScaleSettingsMessage(address, (ScaleType)setting.ScaleType.Value, (uint)setting.ScaleFeatureExpirationDate));
                // OverloadLimitWatt passes through UInt16 before it is widened to uint, so only
                // its low 16 bits reach the message.
                link.Send(new SetMotorCalibrationMessage(address, (UInt16)setting.LiftMotorGainMwPerKg, (UInt16)setting.LiftMotorPowerOffsetWatt, (uint)((UInt16)setting.LiftMotorOverloadLimitWatt)));
                link.Send(new SetChargerSettingsMessage(address, (bool)setting.SuppressWarningChargerOff, (bool)setting.SuppressWarningChargerOn, (bool)setting.SuppressWarningChargerOffBuzzer, (bool)setting.StandbyOnChargerOn));
                link.Send(new SetHorizontalSettingsMessage(address, (byte)setting.HorizontalSpeedPct, (bool)setting.HorizontalMotorEnabled, (byte)setting.HorizontalAmountOfMotors));
                link.Send(new SetIrSettingsMessage(address, (bool)setting.IrEnabled, (IrChannel)setting.IrChannel.Value));
                link.Send(new SetWifiSettingsMessage(address, (bool)setting.WifiEnabled, (bool)setting.WifiTestEnabled, (bool)setting.WifiLocationDataEnabled, (bool)setting.WifiSendDataEnabled, (uint)setting.WifiFeatureExpirationDate));
                // The cloud device id is written whatever the flag. It is the serial number as
                // text, not the stored WifiCloudDeviceId.
                MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_DEVICE_ID, setting.SerialNumber.ToString(), address, link);
                if (setServiceDateAndWiFi)
                {
                    link.Send(new SetWifiBandMessage(address, (WifiBand)setting.WifiBand.Value));
                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_SSID, setting.WifiSsid, address, link);

                    bool dhcp = (bool)setting.WifiDhcpEnabled;
                    // Empty or unparseable addresses become four zero bytes rather than failing
                    // the write.
                    byte[] ip = GetAddress(setting.WifiIp, address);
                    byte[] mask = GetAddress(setting.WifiNetmask, address);
                    byte[] gateway = GetAddress(setting.WifiGateway, address);
                    byte[] dns = GetAddress(setting.WifiPreferredDns, address);
                    byte[] dns2 = GetAddress(setting.WifiAlternativeDns, address);

                    WifiIpSettings set = new WifiIpSettings(dhcp, ip, mask, gateway, dns, dns2);
                    link.Send(new SetWifiIpSettingsMessage(address, set));

                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_EAP_USERNAME, setting.WifiApUsername, address, link);
                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_EAP_PASSWORD, setting.WifiApPassword, address, link);

                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_HOST_NAME, setting.WifiCloudHostName, address, link);
                    link.Send(new SetWifiSecurityModeMessage(address, (WifiSecurityMode)setting.WifiSecurityMode.Value));
                    link.Send(new SetWifiEapMethodMessage(address, (WifiEapMethod)setting.WifiEapMethod.Value));
                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_PRIVATE_KEY_PASSWORD, setting.WifiPrivateKeyPassword, address, link);
                    MpcWiFiConfigurationStringHandler.Write(MessageType.MPC_MESSAGE_SET_WIFI_NTP_HOST, setting.WifiNtpHostName, address, link);
                }

                link.Send(new SetInstallationMotorSettingsMessage(address, (ushort)setting.InstallationMotorMaxLoadToInstallWatt, (ushort)setting.InstallationMotorOverloadedWatt, (ushort)setting.InstallationMotorBlockedWatt, (ushort)setting.InstallationMotorDirectionDiffWatt, (bool)setting.InstallationMotorEnabled));
            }
        }

        /// <summary>
        /// Counters are written before settings, and only to the leader. A null hoist.counters list
        /// writes no counters.
        /// </summary>
        public void SetAllSettings(Product product, Hoist hoist, Setting defaultSetting, bool setServiceDateAndWiFi, Dictionary<string, object> reducedSpeedSettings = null)
        {
            SetAllCounters(product.Link, hoist.counters);
            SetSettings(product, hoist, defaultSetting, setServiceDateAndWiFi, reducedSpeedSettings);
        }

        /// <summary>
        /// Reads every MpcCounter from the leader into a Counter holding the enum member name and a
        /// flat list of UInt32 values. A counter whose request or decoding fails is left out of the
        /// list.
        /// </summary>
        internal List<Counter> GetAllCounters(ILink link)
        {
            List<Counter> counterlist = new List<Counter>();
            foreach (MpcCounter c in Enum.GetValues(typeof(MpcCounter)))
            {
                // The assembly-qualified type name is built from the enum member name. Each member
                // therefore needs a matching Get...Message class in the Valtabex.Message assembly,
                // with a constructor that takes a single DestinationAddress.
                string s = string.Format("Valtabex.Message.Hoist.Mpc.Get{0}Message, Valtabex.Message", c.ToString());
                List<object> arguments = new List<object> { DestinationAddress.Mpc_Leader };

                // Creation sits outside the try, so a missing type or constructor throws out of
                // the whole method rather than skipping that counter.
                RequestMessage msg = (RequestMessage)Activator.CreateInstance(Type.GetType(s), arguments.ToArray());

                List<UInt32> values = new List<uint>();
                // Any failure from here on, such as a send error, an unhandled array type or
                // attribute text that is not a number, drops just this counter.
                try
                {
                    var response = link.Send(msg);
                    // Only properties carrying a custom attribute are treated as counter payload.
                    foreach (PropertyInfo prop in (from x in response.GetType().GetProperties() where x.CustomAttributes.Count() > 0 select x).ToList())
                    {
                        foreach (var metaDataInfo in prop.CustomAttributes)
                        {
                            // Takes the text between the first pair of double quotes in the
                            // attribute's string form as an integer. Here it only has to parse;
                            // the values read follow the actual array length.
                            int size = int.Parse(metaDataInfo.ToString().Split('\"')[1]);
                            switch (prop.PropertyType.Name)
                            {
                                // Both widths are widened into one UInt32 list, concatenated in
                                // property order, so a counter's stored values form a single flat
                                // sequence.
                                case "UInt16[]":
                                    UInt16[] response16 = (UInt16[])prop.GetValue(response, null);
                                    for (int i = 0; i < response16.Length; i++)
                                    {
                                        UInt32 val = response16[i];
                                        values.Add(val);
                                    }
                                    break;
                                case "UInt32[]":
                                    UInt32[] response32 = (UInt32[])prop.GetValue(response, null);
                                    for (int i = 0; i < response32.Length; i++)
                                    {
                                        UInt32 val = response32[i];
                                        values.Add(val);
                                    }
                                    break;
                                default:
                                    throw new Exception("Unhandled type " + prop.PropertyType.Name);
                            }
                        }

                    }

                    // The enum member name stored here is what SetAllCounters later uses to find
                    // the Set message type.
                    counterlist.Add(new Counter() { name = c.ToString(), values = values });
                }
                catch
                {
                }
            }
            return counterlist;
        }

        /// <summary>
        /// Sends each stored counter back to the leader through the Set message type named after
        /// it. A null list sends nothing.
        /// </summary>
        internal void SetAllCounters(ILink link, List<Counter> counters)
        {
            if (counters != null)
            {
                foreach (Counter c in counters)
                {
                    // c.name is used verbatim to find the Set...Message type, so it must match an
                    // MpcCounter member name as GetAllCounters produces it.
                    string s = string.Format("Valtabex.Message.Hoist.Mpc.Set{0}Message, Valtabex.Message", c.name);
                    List<object> arguments = new List<object> { DestinationAddress.Mpc_Leader };
                    object valueObject = null;
                    foreach (PropertyInfo prop in (from x in Type.GetType(s).GetProperties() where x.CustomAttributes.Count() > 0 select x).ToList())
                    {
                        foreach (var metaDataInfo in prop.CustomAttributes)
                        {
                            // Here the quoted number fixes the length of the array sent,
                            // regardless of how many values were stored.
                            int size = int.Parse(metaDataInfo.ToString().Split('\"')[1]);
                            switch (prop.PropertyType.Name)
                            {
                                case "UInt16[]":
                                    // Each attributed property rebuilds valueObject from index 0
                                    // of c.values, and only the array from the last one is kept.
                                    // c.values needs at least size entries, or indexing throws
                                    // ArgumentOutOfRangeException; for UInt16 targets each stored
                                    // UInt32 is cast down to 16 bits.
                                    valueObject = new UInt16[size];

                                    for (int i = 0; i < size; i++)
                                    {
                                        ((UInt16[])valueObject)[i] = (UInt16)c.values[i];
                                    }
                                    break;
                                case "UInt32[]":
                                    valueObject = new UInt32[size];
                                    for (int i = 0; i < size; i++)
                                    {
                                        ((UInt32[])valueObject)[i] = c.values[i];
                                    }
                                    break;
                                default:
                                    throw new Exception("Unhandled type " + prop.PropertyType.Name);
                            }
                        }

                    }

                    arguments.Add(valueObject);
                    // The constructor receives the leader address followed by the single array.
                    RequestMessage msg = (RequestMessage)Activator.CreateInstance(Type.GetType(s), arguments.ToArray());
                    link.Send(msg);
                }

            }
        }

        /// <summary>
        /// Resets every MpcCounter on the leader by sending its Set message with freshly allocated
        /// arrays, sized from the first attribute on each payload property.
        /// </summary>
        public void ClearAllCounters(ILink link)
        {
            // Shared across iterations: index 0 always stays the leader address, and the arrays
            // after it are removed after each send.
            List<object> arguments = new List<object> { DestinationAddress.Mpc_Leader };
            foreach (MpcCounter c in Enum.GetValues(typeof(MpcCounter)))
            {
                string s = string.Format("Valtabex.Message.Hoist.Mpc.Set{0}Message, Valtabex.Message", c);

                PropertyInfo[] properties = new PropertyInfo[0];
                if (Type.GetType(s) != null)
                    properties = Type.GetType(s).GetProperties();
                foreach (PropertyInfo prop in properties.Where(x => x.CustomAttributes.Count() > 0))
                {
                    // Only the first attribute's quoted number is used as the array length.
                    int size = int.Parse(prop.CustomAttributes.ElementAt(0).ToString().Split('\"')[1]);
                    switch (prop.PropertyType.ToString())
                    {
                        case "System.UInt16[]":
                            // New arrays start at zero, which is the cleared value.
                            arguments.Add(new ushort[size]);
                            break;
                        case "System.UInt32[]":
                            arguments.Add(new UInt32[size]);

                            // StoredFirstLift is cleared to uint.MaxValue in every slot instead of
                            // zero; for example, size 2 gives {4294967295, 4294967295}.
                            // arguments[1] is the array just added when it is the message's first
                            // attributed property.
                            if (c == MpcCounter.StoredFirstLift)
                            {
                                for (int i = 0; i < size; i++)
                                {
                                    ((UInt32[])arguments[1])[i] = uint.MaxValue;
                                }
                            }

                            break;
                        default:
                            throw new Exception("Unexpected data type");
                    }

                }

                RequestMessage msg = (RequestMessage)Activator.CreateInstance(Type.GetType(s), arguments.ToArray());
                link.Send(msg);
                // Drops everything after the address so the next counter starts from the same
                // single-element argument list.
                arguments.RemoveRange(1, arguments.Count - 1);
            }
        }

    }
}
