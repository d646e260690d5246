/*
 * Builds and refreshes three dashboard widgets (configuration, properties, status) for a product's
 * Wi-Fi module, reading data through whichever MPC or third-generation feature interfaces the
 * current product exposes. UpdateModel must run first: it resolves the features through
 * UpdateFeatures, then on the UI dispatcher fills the configuration and properties fields and
 * wraps them, together with the status fields, into new widgets that GetWidgets hands out.
 * UpdateStatusModel is called separately to refresh the status field values in place. It reads
 * device data on the calling thread and writes the fields on the UI thread. Static caches, reset
 * by each constructor call, limit log messages about connection, errors, MAC, module type and
 * version to first sight or change.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Features.WiFiLog;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Extensions;
using Valtabex.Core.EventHandlers;

namespace Workbench.Model
{
    /// <summary>
    /// Holds one DataFieldModel per displayed value and reuses those same objects across refreshes,
    /// so the collections rebuilt on each update share instances with earlier widgets.
    /// </summary>
    public class WiFiModel
    {
        /// <summary>
        /// The three widgets stay null until CreateWidgets runs from UpdateModel, so GetWidgets and
        /// the CloudTestResult setter see nulls before the first update.
        /// </summary>
        private Widget _config;
        private Widget _properties;
        private Widget _status;

        /// <summary>
        /// Placeholder shown in every field until a real value is read from the device.
        /// </summary>
        private readonly string _notAvailableString = TextLabel.NotAvailable.ToLocalString();
        private readonly string _noError = TextLabel.WiFiNoError.ToLocalString();

        #region UIKeys
        private DataFieldModel _ssidConfig;
        private DataFieldModel _bandConfig;
        private DataFieldModel _wpaKeyConfig;
        private DataFieldModel _securityModeConfig;
        private DataFieldModel _eapMethodConfig;
        private DataFieldModel _eapUsernameConfig;
        private DataFieldModel _eapPasswordConfig;
        private DataFieldModel _hoistIpConfig;
        private DataFieldModel _subnetConfig;
        private DataFieldModel _gatewayConfig;
        private DataFieldModel _dns1Config;
        private DataFieldModel _dns2Config;

        private DataFieldModel _macAddress; 
        private DataFieldModel _moduleType;
        private DataFieldModel _WiFiVersion;

        private DataFieldModel _apRssiStatus;
        private DataFieldModel _apSecurityModeStatus;
        private DataFieldModel _apBandStatus;
        private DataFieldModel _apChannelStatus;
        private DataFieldModel _apMacAddressStatus;
        private DataFieldModel _hoistIpStatus;
        private DataFieldModel _hoistSubnetStatus;
        private DataFieldModel _hoistGatewayStatus;
        private DataFieldModel _hoistDnsAddressStatus;
        private DataFieldModel _errorCodeStatus;
        private DataFieldModel _errorDescriptionStatus;
        private DataFieldModel _connectedToApStatus;
        private DataFieldModel _connectedToInternetStatus;
        private DataFieldModel _connectedToCloudStatus;
        #endregion

        #region StatusCache
        /// <summary>
        /// These caches are static, so all WiFiModel instances share them, and any new instance
        /// resets them in its constructor. They only decide when to log and are never shown in the
        /// UI.
        /// </summary>
        private static ThirdGenWiFiErrors _thirdGenErrorCache;
        private static WirelessEvent _mpcGenErrorCache;
        /// <summary>
        /// Each connection flag is set to true once, on the first poll that reports the connection,
        /// and only the constructor puts it back to false. A reconnection after a drop is therefore
        /// not logged again.
        /// </summary>
        private static bool _connectedToApStatusCache;
        private static bool _connectedToInternetStatusCache;
        private static bool _connectedToCloudStatusCache;
        private static PhysicalAddress _macAddrCache;
        private static WiFiModuleType? _wiFiModuleTypeCache;
        private static string _wiFiVersionThirdGenCache;
        private static SuperFirmwareVersion _wiFiVersionMpcCache;
        #endregion
        /// <summary>
        /// Read through the CoreManager singleton on every access, so it always reflects the
        /// product currently held there and may be null.
        /// </summary>
        private Product _product
        {
            get
            {
                return CoreManager.Instance.Product;
            }
        }
        #region Features
        /// <summary>
        /// Resolved by UpdateFeatures; each stays null when the product lacks that interface, and
        /// the null-conditional calls below rely on that to pick the MPC or third-generation path.
        /// </summary>
        private ISettingsMpc _settingsMpcFeature;
        private ISettingsThirdGen _settingsThirdGenFeature;

        private IWiFiMpc _wifiMpcFeature;
        private IWiFiThirdGen _wifiThirdGenFeature;
        private IWiFiLog _wifiLogFeature;
        #endregion
        /// <summary>
        /// Command bound to the title button of the configuration widget.
        /// </summary>
        ICommand _btnCommand;
        #region Result
        private WiFiCloudTestResult _cloudTestResult;
        /// <summary>
        /// Setting this also pushes the localized result text into the status widget field whose
        /// key equals _resultStatus, if such a field exists.
        /// </summary>
        public WiFiCloudTestResult CloudTestResult
        {
            get => _cloudTestResult;
            set
            {
                _cloudTestResult = value;
                // The null-conditional chain covers the case where the status widget has not been
                // built yet. A missing matching field also leaves only the backing field updated.
                var resultField = _status?.UIFields?.FirstOrDefault(x => x.Key is TextLabel label && label == _resultStatus);
                if (resultField != null) resultField.Value = value.ToLocalString();
            }
        }
        private readonly TextLabel _resultStatus = TextLabel.WiFiResultLabel;
        #endregion

        private readonly string _iconPath = "pack://application:,,,/Resources/Icons/WidgetIcons/";
        /// <summary>
        /// Resets the shared static caches and creates every display field with its label key and
        /// the not-available placeholder. No device access happens here, so the model can be built
        /// before a product is connected.
        /// </summary>
        public WiFiModel(ICommand btnCommand)
        {
            _btnCommand = btnCommand;

            // Resetting here means a new model logs MAC, module type, version, connection and
            // error events afresh, even if an earlier instance already logged them.
            _thirdGenErrorCache = ThirdGenWiFiErrors.NO_ERROR_OCURRED;
            _mpcGenErrorCache = WirelessEvent.WIRELESS_ERROR_NONE;
            _connectedToApStatusCache = false;
            _connectedToInternetStatusCache = false;
            _connectedToCloudStatusCache = false;
            _macAddrCache = null;
            _wiFiModuleTypeCache = null;
            _wiFiVersionThirdGenCache = null;
            _wiFiVersionMpcCache = null;

            #region Modelvariables

            _ssidConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiSsid,
                Value = _notAvailableString
            };

            _bandConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiBand,
                Value = _notAvailableString
            };

            _wpaKeyConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiWpaKey,
                Value = _notAvailableString
            };

            _securityModeConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiProtectionMode,
                Value = _notAvailableString
            };

            _eapMethodConfig = new DataFieldModel
            {
                Key = TextLabel.WifiEapMethod,
                Value = _notAvailableString
            };

            _eapUsernameConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiEapUserName,
                Value = _notAvailableString
            };

            _eapPasswordConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiEapPassword,
                Value = _notAvailableString
            };

            _hoistIpConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiHoistIp,
                Value = _notAvailableString
            };

            _subnetConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiSubnet,
                Value = _notAvailableString
            };

            _gatewayConfig = new DataFieldModel
            {
                Key = TextLabel.WiFiGateway,
                Value = _notAvailableString
            };

            _dns1Config = new DataFieldModel
            {
                Key = TextLabel.WiFiDnsOne,
                Value = _notAvailableString
            };

            _dns2Config = new DataFieldModel
            {
                Key = TextLabel.WiFiDnsTwo,
                Value = _notAvailableString
            };

            _macAddress = new DataFieldModel
            {
                Key = TextLabel.WiFiMac,
                Value = _notAvailableString
            };

            _moduleType = new DataFieldModel
            {
                Key = TextLabel.WiFiModuleTypeStatus,
                Value = _notAvailableString
            };

            _WiFiVersion = new DataFieldModel
            {
                Key = TextLabel.FirmwareVersion,
                Value = _notAvailableString
            };

            _apRssiStatus = new DataFieldModel
            {
                Key = WiFiStatus.RssiStatus,
                Value = _notAvailableString
            };

            _apSecurityModeStatus = new DataFieldModel
            {
                Key = WiFiStatus.SecurityModeStatus,
                Value = _notAvailableString
            };

            _apBandStatus = new DataFieldModel
            {
                Key = WiFiStatus.BandStatus,
                Value = _notAvailableString
            };

            _apChannelStatus = new DataFieldModel
            {
                Key = WiFiStatus.ChannelStatus,
                Value = _notAvailableString
            };

            _apMacAddressStatus = new DataFieldModel
            {
                Key = WiFiStatus.ApMacAddressStatus,
                Value = _notAvailableString
            };

            _hoistIpStatus = new DataFieldModel
            {
                Key = WiFiStatus.HoistIpAddressStatus,
                Value = _notAvailableString
            };

            _hoistSubnetStatus = new DataFieldModel
            {
                Key = WiFiStatus.SubnetStatus,
                Value = _notAvailableString
            };

            _hoistGatewayStatus = new DataFieldModel
            {
                Key = WiFiStatus.GatewayStatus,
                Value = _notAvailableString
            };

            _hoistDnsAddressStatus = new DataFieldModel
            {
                Key = WiFiStatus.DnsAddressStatus,
                Value = _notAvailableString
            };

            _errorCodeStatus = new DataFieldModel
            {
                Key = WiFiStatus.LastErrorStatus,
                Value = _notAvailableString
            };

            _errorDescriptionStatus = new DataFieldModel
            {
                Key = WiFiStatus.LastErrorStatusDescription,
                Value = _notAvailableString
            };

            _connectedToApStatus = new DataFieldModel
            {
                Key = TextLabel.WiFiConnectedToWiFi,
                Value = _notAvailableString
            };

            _connectedToInternetStatus = new DataFieldModel
            {
                Key = TextLabel.WiFiConnectedToInternet,
                Value = _notAvailableString
            };

            _connectedToCloudStatus = new DataFieldModel
            {
                Key = TextLabel.WiFiConnectedToCloud,
                Value = _notAvailableString
            };
            #endregion
        }

        /// <summary>
        /// Replaces all three widget objects on each call. Consumers holding widgets from an
        /// earlier GetWidgets call keep the old instances and must call GetWidgets again to see the
        /// new ones.
        /// </summary>
        private void CreateWidgets(
            ObservableCollection<DataFieldModel> configDataFields,
            ObservableCollection<DataFieldModel> propertiesDataFields,
            ObservableCollection<DataFieldModel> statusDataFields)
        {
            // Only the configuration widget has a title button, and it invokes the command passed
            // to the constructor.
            _config = new Widget
            {
                TitleIcon = _iconPath + "WiFiConfig.png",
                Title = WidgetTitle.WiFiConfiguration,
                TitlePanelWidth = 500,
                UIFields = configDataFields,
                FirstColumnWidth = 200,
                SecondColumnWidth = 300,
                TitleButton = new ButtonModel
                {
                    Text = ButtonText.WiFiConfig,
                    Tooltip = TooltipText.WiFiConfigTooltip,
                    Command = _btnCommand
                }
            };

            _properties = new Widget
            {
                TitleIcon = _iconPath + "WiFiInfo.png",
                Title = WidgetTitle.WiFiProperties,
                TitlePanelWidth = 400,
                UIFields = propertiesDataFields,
                FirstColumnWidth = 200,
                SecondColumnWidth = 200
            };

            _status = new Widget
            {
                TitleIcon = _iconPath + "WiFiStatus.png",
                Title = WidgetTitle.WiFiStatus,
                TitlePanelWidth = 550,
                UIFields = statusDataFields,
                FirstColumnWidth = 250,
                SecondColumnWidth = 300
            };
        }
        /// <summary>
        /// Returns a new collection in display order configuration, status, properties, which
        /// differs from the order of creation. The entries are null if UpdateModel has not run.
        /// </summary>
        public ObservableCollection<Widget> GetWidgets()
        {
            return new ObservableCollection<Widget>
            {
                _config,
                _status,
                _properties,
            };
        }

        /// <summary>
        /// Entry point for a full refresh. Features are resolved first, so a product missing its
        /// settings or Wi-Fi features throws before any UI work starts.
        /// </summary>
        internal void UpdateModel()
        {
            UpdateFeatures();
            // Invoke is synchronous, so the widgets exist when UpdateModel returns. The field
            // values and the widget objects are created on the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // UpdateConfig and UpdateProperties query the device from inside this UI-thread
                // delegate, so the UI waits on those reads.
                var configDateFields = UpdateConfig();
                var propertiesDataFields = UpdateProperties();
                // UpdateStatus reads no device data; status values come from UpdateStatusModel.
                var statusDataFields = UpdateStatus();

                CreateWidgets(
                    configDataFields: configDateFields,
                    propertiesDataFields: propertiesDataFields,
                    statusDataFields: statusDataFields);
            });
        }

        private ObservableCollection<DataFieldModel> UpdateConfig()
        {
            // Prefers the MPC settings feature and falls back to the third-generation one.
            // UpdateFeatures has ensured that at least one exists.
            var config = GetWiFiConfig();
            #region Modelvariables
            _ssidConfig.Value = config.Ssid;
            _bandConfig.Value = config.Band.GetCustomAttributeDescription();
            _wpaKeyConfig.Value = config.WpaPsk;
            _securityModeConfig.Value = config.ProtectionMode.ToStringFormatted(); ;
            _eapMethodConfig.Value = config.EapMethod;
            _eapUsernameConfig.Value = config.EapUserName;
            _eapPasswordConfig.Value = config.EapPassword;
            _hoistIpConfig.Value = config.IPSettings.Address;
            _subnetConfig.Value = config.IPSettings.Netmask;
            _gatewayConfig.Value = config.IPSettings.Gateway;
            _dns1Config.Value = config.IPSettings.PreferredDns;
            _dns2Config.Value = config.IPSettings.AlternativeDns;
            #endregion

            var configFields = new ObservableCollection<DataFieldModel>
            {
                _ssidConfig,
                _bandConfig,
                _securityModeConfig,
                _wpaKeyConfig,
                _eapMethodConfig,
                _eapUsernameConfig,
                _eapPasswordConfig,
                _hoistIpConfig,
                _subnetConfig,
                _gatewayConfig,
                _dns1Config,
                _dns2Config
            };
            // Enterprise modes authenticate with EAP credentials and other modes with the WPA key,
            // so only one of the two field groups is kept.
            if(config.ProtectionMode == ProtectionMode.WPA2_Enterprise ||
                config.ProtectionMode == ProtectionMode.WPA3_Enterprise)
            {
                configFields.Remove(_wpaKeyConfig);
            }
            else
            {
                configFields.Remove(_eapMethodConfig);
                configFields.Remove(_eapUsernameConfig);
                configFields.Remove(_eapPasswordConfig);               
            }

            IPAddress zero = new IPAddress(0);
            if (config.IPSettings.Address.Equals(zero))
            {
                // This overwrites the address set a few lines earlier, so the field shows the DHCP
                // mode instead of 0.0.0.0.
                _hoistIpConfig.Value = DhcpMode.Dhcp;
                configFields.Remove(_subnetConfig);              
                configFields.Remove(_gatewayConfig);              
            }
            // DNS fields are hidden only when both are zero; if only one is set, both rows stay
            // visible.
            if (config.IPSettings.PreferredDns.Equals(zero) && config.IPSettings.AlternativeDns.Equals(zero))
            {
                configFields.Remove(_dns1Config);
                configFields.Remove(_dns2Config);
            }
            return configFields;
        }

        /// <summary>
        /// Reads MAC address, module type and firmware version straight from the product's features
        /// on each call. It prefers IWiFiMpc whenever the product has it and otherwise assumes
        /// IWiFiThirdGen is present.
        /// </summary>
        internal ObservableCollection<DataFieldModel> UpdateProperties()
        {
            PhysicalAddress macAddr;
            WiFiModuleType moduleType;

            if (_product.HasFeature<IWiFiMpc>())
            {
                macAddr = _product.GetFeature<IWiFiMpc>().GetMacAddress();
                moduleType = _product.GetFeature<IWiFiMpc>().GetWiFiModuleType();
            }
            else
            {
                macAddr = _product.GetFeature<IWiFiThirdGen>().GetMacAddress();
                moduleType = _product.GetFeature<IWiFiThirdGen>().GetWiFiModuleType();
            }
            var dataFields = new ObservableCollection<DataFieldModel>();

            // Formats each byte as two uppercase hex digits joined by colons, e.g. bytes 0x00,
            // 0x1A, 0xFF give "00:1A:FF".
            _macAddress.Value = string.Join(":", macAddr.GetAddressBytes().Select(b => b.ToString("X2")));
            dataFields.Add(_macAddress);

            _moduleType.Value = moduleType;
            dataFields.Add(_moduleType);

            // PhysicalAddress.ToString in the log line prints the hex digits without separators,
            // unlike the colon form shown in the UI.
            if (_macAddrCache == null)
            {
                GMLog.Info($"Wi-Fi module has MAC addr: {macAddr}");
                _macAddrCache = macAddr;
            }
            if (_wiFiModuleTypeCache == null)
            {
                GMLog.Info($"Wi-Fi module is of type: {moduleType}");
                _wiFiModuleTypeCache = moduleType;
            }

            // The version source is chosen by lift generation, not by which Wi-Fi feature exists.
            // Gen3 reads a string version from IWiFiThirdGen, and every other generation reads a
            // SuperFirmwareVersion from IWiFiMpc.
            if (_product.LiftGeneration == LiftGeneration.Gen3)
            {
                string moduleVersion = _product.GetFeature<IWiFiThirdGen>().GetThirdGenWiFiVersion();
                _WiFiVersion.Value = string.IsNullOrEmpty(moduleVersion) ? _notAvailableString : moduleVersion;
                dataFields.Add(_WiFiVersion);

                // An empty version string is shown as not available and is not cached, so a later
                // call that gets a real version still logs it once.
                if(_wiFiVersionThirdGenCache == null && !string.IsNullOrEmpty(moduleVersion))
                {
                    GMLog.Info($"Wi-Fi module has version: {moduleVersion}");
                    _wiFiVersionThirdGenCache = moduleVersion;
                }
            }
            else
            {
                SuperFirmwareVersion moduleVersion = _product.GetFeature<IWiFiMpc>().GetWiFiVersion();
                // The display uses ToString(false), while the one-time log line uses
                // ToString(true).
                _WiFiVersion.Value = moduleVersion.ToString(false);
                dataFields.Add(_WiFiVersion);

                if (_wiFiVersionMpcCache == null)
                {
                    GMLog.Info($"Wi-Fi module has version: {moduleVersion.ToString(true)}");
                    _wiFiVersionMpcCache = moduleVersion;
                }
            }

            return dataFields;
        }


        /// <summary>
        /// Polling refresh of the status fields. It needs the features resolved by an earlier
        /// UpdateModel and writes into the same field objects that the status widget already holds,
        /// so no new widgets are created.
        /// </summary>
        public void UpdateStatusModel()
        {
            // The MPC feature is used whenever it was resolved; otherwise the third-generation
            // feature supplies the data.
            HoistIPStatus ipStatus = _wifiMpcFeature?.GetIPStatus() ?? _wifiThirdGenFeature.GetIPStatus();
            FoundNetworkInfo networkInfo = _wifiMpcFeature?.GetFoundNetworkInfo() ?? _wifiThirdGenFeature.GetFoundNetworkInfo();

            // Both error locals start at their no-error values, so the branch below for the other
            // generation still has a defined value if it is referenced.
            ThirdGenWiFiErrors thirdGenError = ThirdGenWiFiErrors.NO_ERROR_OCURRED;
            WirelessEvent mpcGenError = WirelessEvent.WIRELESS_ERROR_NONE;
            // Each connection message is written once, on the first poll where the flag is true.
            if (ipStatus.ConnectedToWiFi && !_connectedToApStatusCache)
            {
                GMLog.Info($"Wi-Fi connected to Access Point: {networkInfo.ApMacAddress}, rssi: {networkInfo.RssiValue}, channel: {networkInfo.Channel}");
                _connectedToApStatusCache = true;
            }
            if (ipStatus.ConnectedToInternet && !_connectedToInternetStatusCache)
            {
                GMLog.Info($"Wi-Fi connected to internet.");
                _connectedToInternetStatusCache = true;
            }
            if (ipStatus.ConnectedToCloud && !_connectedToCloudStatusCache)
            {
                GMLog.Info($"Wi-Fi connected to Cloud.");
                _connectedToCloudStatusCache = true;
            }

            // A warning is written when the error differs from the previous poll and the module is
            // not on the cloud. The cache is updated on every poll either way. Example: polls
            // returning error A, A, then NO_ERROR_OCURRED warn on the first and third poll only.
            if (_product.LiftGeneration == LiftGeneration.Gen3)
            {
                thirdGenError = (_wifiThirdGenFeature?.GetWiFiErrorCode()).Value;
                if (thirdGenError != _thirdGenErrorCache && !ipStatus.ConnectedToCloud)
                {
                    GMLog.Warn($"Wi-Fi error: {(int)thirdGenError} - {thirdGenError}");
                }
                _thirdGenErrorCache = thirdGenError;
            }
            else
            {
                mpcGenError = (_wifiMpcFeature?.GetWiFiStatus().WirelessEvent).Value;
                if (mpcGenError != _mpcGenErrorCache && !ipStatus.ConnectedToCloud)
                {
                    GMLog.Warn($"Wi-Fi error: {(int)mpcGenError} - {mpcGenError}");
                }
                _mpcGenErrorCache = mpcGenError;
            }

            // Device reads are finished before this point, so only field assignments run on the UI
            // thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // A reading of -255 is shown as the unknown label instead of a number.
                if (networkInfo.RssiValue == -255)
                {
                    _apRssiStatus.Value = TextLabel.UnknownResult.ToLocalString();
                }
                else
                {
                    _apRssiStatus.Value = networkInfo.RssiValue;
                }

                _apSecurityModeStatus.Value = networkInfo.SecurityMode.ToStringFormatted();
            // A band value outside the defined WifiBand members would have no description
            // attribute, so the unknown label is shown instead.
            if (!Enum.IsDefined(typeof(WifiBand), networkInfo.Band))
            {
                _apBandStatus.Value = TextLabel.UnknownResult.ToLocalString();
            }
            else
            {
                _apBandStatus.Value = networkInfo.Band.GetCustomAttributeDescription();
            }
                // A channel value of 255 is shown as the unknown label instead of a number.
                if (networkInfo.Channel == 255)
                {
                    _apChannelStatus.Value = TextLabel.UnknownResult.ToLocalString();
                }
                else
                {
                    _apChannelStatus.Value = networkInfo.Channel;
                }
                _apMacAddressStatus.Value = string.Join(":", networkInfo.ApMacAddress.GetAddressBytes().Select(b => b.ToString("X2")));

                _hoistIpStatus.Value = ipStatus.HoistIpAddress;
                _hoistSubnetStatus.Value = ipStatus.Subnet;
                _hoistGatewayStatus.Value = ipStatus.GatewayAddress;
                _hoistDnsAddressStatus.Value = ipStatus.DnsAddress;

                // While connected to the cloud, both error fields show the no-errors label
                // whatever code the device reports.
                if (ipStatus.ConnectedToCloud)
                {
                    _errorCodeStatus.Value = TextLabel.NoErrors.ToLocalString();
                    _errorDescriptionStatus.Value = TextLabel.NoErrors.ToLocalString();
                }
                else
                {
                    if (_product.LiftGeneration == LiftGeneration.Gen3)
                    {
                        _errorCodeStatus.Value = (int)thirdGenError;
                        _errorDescriptionStatus.Value = thirdGenError.ToStringFormatted();
                    }
                    else
                    {
                        _errorCodeStatus.Value = (int)mpcGenError;
                        _errorDescriptionStatus.Value = mpcGenError.ToStringFormatted();
                    }
                }
            // These three fields hold the raw booleans from the IP status, while the static caches
            // above only track whether a connection was already logged.
            _connectedToApStatus.Value = ipStatus.ConnectedToWiFi;
            _connectedToInternetStatus.Value = ipStatus.ConnectedToInternet;
            _connectedToCloudStatus.Value = ipStatus.ConnectedToCloud;
            });
        }

        /// <summary>
        /// Only gathers the existing status field objects in display order; their values are set by
        /// UpdateStatusModel.
        /// </summary>
        private ObservableCollection<DataFieldModel> UpdateStatus()
        {
            var statusDataFields = new ObservableCollection<DataFieldModel>
            {
                _apRssiStatus,
                _apSecurityModeStatus,
                _apBandStatus,
                _apChannelStatus,
                _apMacAddressStatus,
                _hoistIpStatus,
                _hoistSubnetStatus,
                _hoistGatewayStatus,
                _hoistDnsAddressStatus,
                _errorCodeStatus,
                _errorDescriptionStatus,
                _connectedToApStatus,
                _connectedToInternetStatus,
                _connectedToCloudStatus
            };

            return statusDataFields;
        }

        /// <summary>
        /// Re-resolves every feature from the current product on each full update. A null product
        /// returns early and keeps the features from the previous call.
        /// </summary>
        private void UpdateFeatures()
        {
            if (_product == null)
            {
                return;
            }

            // Each feature is set to null when the product lacks it, so an earlier product's
            // features do not survive a product change.
            _settingsMpcFeature = _product.HasFeature<ISettingsMpc>() ? _product.GetFeature<ISettingsMpc>() : null;
            _settingsThirdGenFeature = _product.HasFeature<ISettingsThirdGen>() ? _product.GetFeature<ISettingsThirdGen>() : null;

            _wifiMpcFeature = _product.HasFeature<IWiFiMpc>() ? _product.GetFeature<IWiFiMpc>() : null;
            _wifiThirdGenFeature = _product.HasFeature<IWiFiThirdGen>() ? _product.GetFeature<IWiFiThirdGen>() : null;

            _wifiLogFeature = _product.HasFeature<IWiFiLog>() ? _product.GetFeature<IWiFiLog>() : null;

            // Requires at least one settings feature and at least one Wi-Fi feature. The log
            // feature is optional.
            if ((_settingsMpcFeature == null && _settingsThirdGenFeature == null) ||
                (_wifiMpcFeature == null && _wifiThirdGenFeature == null))
            {
                GMLog.Error("One or more features are missing in product");
                throw new NullReferenceException("One or more features are missing in product");
            }
        }

        /// <summary>
        /// Prefers the MPC settings feature and reads the value of the nullable result directly, so
        /// it needs one settings feature to be resolved.
        /// </summary>
        public ProductInfo GetHoistProductInfo() 
        {
            return (_settingsMpcFeature?.GetHoistProductInfo() ??
                    _settingsThirdGenFeature?.GetHoistProductInfo()).Value; 
        }
        internal WiFiConfig GetWiFiConfig()
        {
            // Returns the MPC configuration when that feature is present; the third-generation
            // feature is asked only when the MPC one is null.
            return _settingsMpcFeature?.GetWiFiConfig() ?? _settingsThirdGenFeature?.GetWiFiConfig();
        }

        /// <summary>
        /// Writes the configuration to every resolved settings feature, so a product exposing both
        /// receives it twice.
        /// </summary>
        internal void SetWiFiConfig(WiFiConfig wiFiConfig)
        {
            _settingsMpcFeature?.SetWiFiConfig(wiFiConfig);
            _settingsThirdGenFeature?.SetWiFiConfig(wiFiConfig);
        }

        /// <summary>
        /// Only acts on third-generation products; with no IWiFiThirdGen feature this does nothing.
        /// </summary>
        internal void TriggerConnection()
        {
            _wifiThirdGenFeature?.SendFakeLog();
        }

        /// <summary>
        /// Fetches the full Wi-Fi error log through the log feature on a thread-pool task and
        /// blocks the caller until it ends. The handler and token are passed through to the
        /// feature.
        /// </summary>
        internal IReadOnlyList<Valtabex.Core.ModuleHandler.Mpc.WiFi.WiFiErrorLogEntry> GetAllWiFiErrorLogs(LogStatusEventHandler eventHandler, System.Threading.CancellationToken token = new System.Threading.CancellationToken())
        {
            // The empty list is returned only if the task never assigns; when no log feature was
            // resolved, the null-conditional call assigns null and the caller receives null.
            IReadOnlyList<Valtabex.Core.ModuleHandler.Mpc.WiFi.WiFiErrorLogEntry> logs = new List<Valtabex.Core.ModuleHandler.Mpc.WiFi.WiFiErrorLogEntry>();
            var task = System.Threading.Tasks.Task.Run(() =>
            {
                logs = _wifiLogFeature?.GetAllWiFiLogs(eventHandler, token);
            });

            try
            {
                // Wait wraps any exception from the task in an AggregateException, so the catch
                // below rethrows the inner one to give callers the feature's own exception type.
                task.Wait();
            }
            catch (AggregateException ae)
            {
                // AggregateException stores real exception under InnerException
                throw ae.InnerException;
            }

            // Dispose runs only after a successful wait; when the catch rethrows, this line is
            // skipped.
            task.Dispose();
            
            return logs;
        }
    }
}
