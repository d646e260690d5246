/*
 * Builds and refreshes the dashboard widgets of a hoist service page: the general info, service
 * dates, maintenance counters and error widgets that a WPF view binds to. The constructor creates
 * each data field once, and CreateWidgets places those same field objects into widgets chosen by
 * the product's lift generation. UpdateModel then resolves the product's feature interfaces and
 * writes fresh values into the shared fields, so the bound widgets update without being rebuilt.
 * The error-history fields are a cursor over a range of log ids that UpdateErrorLog sets and that
 * NextErrorLog and PreviousErrorLog move. Work that touches bound collections or field values is
 * run through the WPF dispatcher; the reset and setter methods call the feature interfaces
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features;
using Valtabex.Core.Features.Battery;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.ErrorLog;
using Valtabex.Core.Features.Notification;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Model;
using Workbench.Controllers.SIC;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Extensions;
using Workbench.Model.Device;

namespace Workbench.Model
{
    public class ServiceModel
    {
        #region Variables

        /// <summary>
        /// Static lock objects, shared by every instance. They are handed to
        /// BindingOperations.EnableCollectionSynchronization so WPF bindings take the same lock
        /// when the collections change from a non-UI thread.
        /// </summary>
        private static object _generalInfolock = new object();
        private static object _widgetListlock = new object();
        /// <summary>
        /// Read from CoreManager on every access, so the model always sees the product that is
        /// current at the time of the call, not the one present at construction.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;
        private readonly string _notAvailableString = TextLabel.NotAvailable.ToLocalString();
        private readonly string _iconPath = "pack://application:,,,/Resources/Icons/WidgetIcons/";
        /// <summary>
        /// Denominator shown beside each maintenance counter; a strap counter of 1500 is displayed
        /// as "1500 / 20000".
        /// </summary>
        private const int ServiceCounterLimit = 20000;
        private readonly string _maxStrapReplacementTime = TextLabel.NotAvailable.ToLocalString();
        private readonly string _maxBeltReplacementTime = TextLabel.NotAvailable.ToLocalString();
        /// <summary>
        /// Battery lifetime label, built as the number 5 followed by the localized word for years.
        /// The strap and belt lifetimes above are shown as not available.
        /// </summary>
        private readonly string _maxBatteryReplacementTime = $"5 {TextLabel.Years.ToLocalString()}";
        private readonly string _normalLiftTitle = TextLabel.NormalLifts.ToLocalString();
        private readonly string _maxLifeTimeTitle = TextLabel.MaxLifeTime.ToLocalString();
        /// <summary>
        /// Widgets start as empty instances so that methods such as AddProductPhoto have an object
        /// to write to; CreateWidgets replaces them with configured ones.
        /// </summary>
        private Widget _generalInfo;
        private Widget _thirdGenErrors;
        private Widget _mpcGenErrorLog;
        private Widget _mpcGenCurrentErrors;
        private Widget _serviceInfo;
        private Widget _maintenance;
        private ObservableCollection<Widget> _widgetList;
        /// <summary>
        /// Each field object is created once in the constructor and placed by reference into a
        /// widget's UIFields. Setting Value or SecondValue later updates the widget that holds it.
        /// </summary>
        private DataFieldModel _hoistId;
        private DataFieldModel _lowBatteryWarning;
        private DataFieldModel _criticalBatteryWarning;
        private DataFieldModel _hoistErrors;
        private DataFieldModel _logDateTime;
        private DataFieldModel _logId;
        private DataFieldModel _notificationLogCode;
        private DataFieldModel _notificationLogDescription;
        private DataFieldModel _notificationSource;
        private DataFieldModel _logNavigation;
        private DataFieldModel _lastServiceDate;
        private DataFieldModel _nextServiceDate;
        private DataFieldModel _strapCounter;
        private DataFieldModel _beltCounter;
        private DataFieldModel _batteryCounter;
        private DataFieldModel _totalLifts;
        private DataFieldModel _normLifts;
        private DataFieldModel _heavyLifts;
        private DataFieldModel _overloadLifts;
        /// <summary>
        /// Cursor state for the error-history widget: the first and latest log ids on the hoist,
        /// the distance between them, and the id now shown. UpdateErrorLog sets all four; Next and
        /// Previous only move _currentErrorLogId inside the range.
        /// </summary>
        private uint _firstErrorLog;
        private uint _lastErrorLog;
        private uint _totalErrorLogs;
        private uint _currentErrorLogId;
        private readonly ServiceController _serviceController;
        private ISettingsThirdGen _settingsThirdGenFeature;
        private ISettingsMpc _settingsMpcFeature;
        private ISettingsSc _settingsScFeature;
        private IErrorLog _errorLogFeature;
        private IStatistics _statisticsFeature;
        private IStatisticsLegacy _statisticsLegacyFeature;
        private INotificationStatusMpcSc _notificationStatusMpcSc;
        private IBattery _batteryFeature;
        /// <summary>
        /// Log id the error-log feature reports when there is no entry; UpdateErrorLog shows every
        /// history field as not available in that case.
        /// </summary>
        private const uint InvalidLogId = 0xFFFFFFFF;

        #endregion

        /// <summary>
        /// Builds every field with a localized key and a "not available" value, so widgets show
        /// placeholders until UpdateModel has run. Every button is wired to the single
        /// ButtonCommand of the controller.
        /// </summary>
        public ServiceModel(ServiceController serviceController)
        {

            _serviceController = serviceController;
            _widgetList = new ObservableCollection<Widget>();
            _generalInfo = new Widget();
            _thirdGenErrors = new Widget();
            _mpcGenErrorLog = new Widget();
            _mpcGenCurrentErrors = new Widget();
            _serviceInfo = new Widget();
            _maintenance = new Widget();

            // Hoist id row carries a button for setting the id; CreateWidgets adds it to the
            // general info widget only when the product has the Clm feature.
            _hoistId = new DataFieldModel
            {
                Key = TextLabel.HoistId,
                Value = _notAvailableString,
                Button = new ButtonModel
                {
                    Text = ButtonText.SetHoistId,
                    Tooltip = TooltipText.SetHoistIdTooltip,
                    Command = _serviceController.ButtonCommand
                }
            };
            _lowBatteryWarning = new DataFieldModel
            {
                Key = TextLabel.LowBatteryWarnings,
                Value = _notAvailableString
            };
            _criticalBatteryWarning = new DataFieldModel
            {
                Key = TextLabel.CriticalLowBatteryWarnings,
                Value = _notAvailableString
            };
            _hoistErrors = new DataFieldModel
            {
                Key = TextLabel.HoistErrors,
                Value = _notAvailableString
            };
            _lastServiceDate = new DataFieldModel
            {
                Key = TextLabel.LastServiceDate,
                Value = _notAvailableString
            };
            _nextServiceDate = new DataFieldModel
            {
                Key = TextLabel.NextServiceDate,
                Value = _notAvailableString
            };
            // Maintenance rows: Value holds the "count / limit" text written by UpdateModel,
            // SecondValue holds the lifetime label, and the button reports that the part was
            // changed.
            _strapCounter = new DataFieldModel
            {
                Key = TextLabel.Strap,
                Value = _notAvailableString,
                SecondValue = _maxStrapReplacementTime,
                Button = new ButtonModel
                {
                    Text = ButtonText.StrapChanged,
                    Tooltip = TooltipText.StrapChangedTooltip,
                    Command = _serviceController.ButtonCommand
                }
            };
            _beltCounter = new DataFieldModel
            {
                Key = TextLabel.TimingBelt,
                Value = _notAvailableString,
                SecondValue = _maxBeltReplacementTime,
                Button = new ButtonModel
                {
                    Text = ButtonText.TimingBeltChanged,
                    Tooltip = TooltipText.TimingBeltChangedTooltip,
                    Command = _serviceController.ButtonCommand
                }
            };
            _batteryCounter = new DataFieldModel
            {
                Key = TextLabel.Battery,
                Value = _notAvailableString,
                SecondValue = _maxBatteryReplacementTime,
                Button = new ButtonModel
                {
                    Text = ButtonText.BatteryChanged,
                    Tooltip = TooltipText.BatteryChangedTooltip,
                    Command = _serviceController.ButtonCommand
                }
            };
            // Lift rows pair a service-period count (Value) with a lifetime count (SecondValue).
            // UpdateModel fills them, but CreateWidgets does not place them in any widget.
            _totalLifts = new DataFieldModel
            {
                Key = TextLabel.TotalLifts,
                Value = _notAvailableString,
                SecondKey = TextLabel.TotalLifts,
                SecondValue = _notAvailableString
            };
            // The key depends on the weight unit in the application settings at construction time;
            // a later change of unit does not relabel this field.
            _normLifts = new DataFieldModel
            {
                Key = Properties.Settings.Default.WeightUnit == Valtabex.Message.Enums.WeightUnit.SI_UNIT_LBS ? TextLabel.NormalLiftsWithUnitUS : TextLabel.NormalLiftsWithUnitMetric,
                Value = _notAvailableString,
                SecondKey = TextLabel.NormalLifts,
                SecondValue = _notAvailableString
            };
            _heavyLifts = new DataFieldModel
            {
                Key = Properties.Settings.Default.WeightUnit == Valtabex.Message.Enums.WeightUnit.SI_UNIT_LBS ? TextLabel.HeavyLiftsWithUnitUS : TextLabel.HeavyLiftsWithUnitMetric,
                Value = _notAvailableString,
                SecondKey = TextLabel.HeavyLifts,
                SecondValue = _notAvailableString
            };
            _overloadLifts = new DataFieldModel
            {
                Key = TextLabel.OverloadLifts,
                Value = _notAvailableString,
                SecondKey = TextLabel.OverloadLifts,
                SecondValue = _notAvailableString
            };
            _logDateTime = new DataFieldModel
            {
                Key = TextLabel.Date,
                Value = _notAvailableString
            };
            _logId = new DataFieldModel
            {
                Key = TextLabel.LogId,
                Value = _notAvailableString
            };
            _notificationLogCode = new DataFieldModel
            {
                Key = TextLabel.ErrorCode,
                Value = _notAvailableString
            };
            _notificationLogDescription = new DataFieldModel
            {
                Key = TextLabel.ErrorDescription,
                Value = _notAvailableString
            };
            _notificationSource = new DataFieldModel
            {
                Key = TextLabel.Source,
                Value = _notAvailableString
            };
            // Navigation row with no key or value, only the Previous and Next buttons that step
            // through the error history.
            _logNavigation = new DataFieldModel
            {
                Button = new ButtonModel
                {
                    Text = ButtonText.Previous,
                    Tooltip = TooltipText.PreviousLogToolTip,
                    Command = _serviceController.ButtonCommand
                },
                SecondButton = new ButtonModel
                {
                    Text = ButtonText.Next,
                    Tooltip = TooltipText.NextLogToolTip,
                    Command = _serviceController.ButtonCommand
                }
            };

            // Allows feature icons and widgets to be added from background threads while the UI is
            // bound to them.
            BindingOperations.EnableCollectionSynchronization(_generalInfo.TitleFeatures, _generalInfolock);
            BindingOperations.EnableCollectionSynchronization(_widgetList, _widgetListlock);
        }

        /// <summary>
        /// Runs on the UI thread and does nothing unless the product is configured. Widgets are
        /// appended in a fixed order: general info, service info, maintenance, then the error
        /// widgets for the lift generation. Nothing clears _widgetList here, so each call appends
        /// another set.
        /// </summary>
        public void CreateWidgets()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (_product.IsConfigured())
                {
                    // When the product lacks Clm, the single UIFields entry is null rather than
                    // the list being empty.
                    _generalInfo = new Widget
                    {
                        TitleIcon = _iconPath + "General-Info.png",
                        Title = WidgetTitle.HoistFeatures,
                        TitlePanelWidth = 400,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                            _product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Clm)?_hoistId:null,
                        },
                        FirstColumnWidth = 180,
                        SecondColumnWidth = 280
                    };
                    _widgetList.Add(_generalInfo);

                    _serviceInfo = new Widget
                    {
                        TitleIcon = _iconPath + "Service-Info.png",
                        Title = WidgetTitle.ServiceInfo,
                        TitlePanelWidth = 320,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                        _lastServiceDate,
                        _nextServiceDate,
                        },
                        FirstColumnWidth = 180,
                        SecondColumnWidth = 150,
                        TitleButton = new ButtonModel
                        {
                            Text = ButtonText.ServiceComplete,
                            Tooltip = TooltipText.ServiceCompleteTooltip,
                            Command = _serviceController.ButtonCommand
                        }
                    };
                    _widgetList.Add(_serviceInfo);

                    // The first row has no key and serves as column headings: the normal-lifts
                    // title over the count column and the max-lifetime title over the lifetime
                    // column.
                    _maintenance = new Widget
                    {
                        TitleIcon = _iconPath + "Maintenance.png",
                        Title = WidgetTitle.Maintenance,
                        TitlePanelWidth = 320,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                           new DataFieldModel()
                           {
                               Value = _normalLiftTitle,
                               SecondValue = _maxLifeTimeTitle
                           },
                           _strapCounter,
                           _beltCounter,
                           _batteryCounter
                        },
                        FirstColumnWidth = 150,
                        SecondColumnWidth = 170,
                        ThirdColumnWidth = 100
                    };
                    _widgetList.Add(_maintenance);

                    // Gen3 gets one error-counter widget; every other generation, including Mpc
                    // and Sc, gets the current-errors widget followed by the error-history widget.
                    switch (_product.LiftGeneration)
                    {
                        case Valtabex.Core.Enums.LiftGeneration.Gen3:
                            _thirdGenErrors = new Widget
                            {
                                TitleIcon = _iconPath + "Error.png",
                                Title = WidgetTitle.Errors,
                                TitlePanelWidth = 320,
                                UIFields = new ObservableCollection<DataFieldModel>
                                {
                                    _lowBatteryWarning,
                                    _criticalBatteryWarning,
                                    _hoistErrors
                                },
                                FirstColumnWidth = 220,
                                SecondColumnWidth = 110,
                                TitleButton = new ButtonModel
                                {
                                    Text = ButtonText.ResetWarnings,
                                    Tooltip = TooltipText.ResetWarningsTooltip,
                                    Command = _serviceController.ButtonCommand
                                }
                            };
                            _widgetList.Add(_thirdGenErrors);
                            break;
                        default:
                            // Starts with no rows; UpdateCurrentErrors fills it. The first column
                            // width of 0 hides the key column, since those rows carry only values
                            // and a button.
                            _mpcGenCurrentErrors = new Widget
                            {
                                TitleIcon = _iconPath + "Error.png",
                                Title = WidgetTitle.CurrentErrorsMpc,
                                TitlePanelWidth = 400,
                                UIFields = new ObservableCollection<DataFieldModel>(),
                                FirstColumnWidth = 0,
                                SecondColumnWidth = 250,
                                ThirdColumnWidth = 100,
                                FourthColumnWidth = 50,
                                TitleButton = new ButtonModel
                                {
                                    Text = ButtonText.Update,
                                    Tooltip = TooltipText.UpdateCurrentErrorsToolTip,
                                    Command = _serviceController.ButtonCommand
                                }
                            };
                            _widgetList.Add(_mpcGenCurrentErrors);

                            _mpcGenErrorLog = new Widget
                            {
                                TitleIcon = _iconPath + "Error-Log.png",
                                Title = WidgetTitle.ErrorHistoryMpc,
                                TitlePanelWidth = 400,
                                UIFields = new ObservableCollection<DataFieldModel>
                                {
                                    _logDateTime,
                                    _notificationLogCode,
                                    _notificationLogDescription,
                                    _notificationSource,
                                    _logId,
                                    _logNavigation
                                },
                                FirstColumnWidth = 200,
                                SecondColumnWidth = 200,
                                TitleButton = new ButtonModel
                                {
                                    Text = ButtonText.Help,
                                    Tooltip = TooltipText.ErrorTooltip,
                                    Command = _serviceController.ButtonCommand
                                }
                            };
                            _widgetList.Add(_mpcGenErrorLog);
                            break;
                    }
                }
            }));
        }
        /// <summary>
        /// Returns the live collection instead of a copy, so a view bound to it sees widgets added
        /// by later CreateWidgets calls.
        /// </summary>
        public ObservableCollection<Widget> GetWidgets()
        {
            return _widgetList;
        }

        /// <summary>
        /// Writes the photo onto whatever _generalInfo holds at the time of the call, so it must
        /// follow CreateWidgets to reach the displayed widget.
        /// </summary>
        internal void AddProductPhoto()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _generalInfo.TitlePhoto = CoreManager.Instance.ProductType.GetProductPhoto();
            }));
        }

        /// <summary>
        /// Builds the list of icon resource names for the product and appends each to the general
        /// info widget's TitleFeatures. Existing entries are not cleared, so repeated calls add the
        /// icons again.
        /// </summary>
        internal void AddProductFeatures()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var productFeatures = new List<string>();

                // An Mpc hoist with Service, Clm and WiFi together is shown with one combined icon
                // in place of the three separate ones. Any other combination, or any other
                // generation, adds an icon for each of those features it has.
                if (_product.LiftGeneration == Valtabex.Core.Enums.LiftGeneration.Mpc &&
                    _product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Service) &&
                    _product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Clm) &&
                    _product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.WiFi))
                {
                    productFeatures.Add("MyValtabexDeviceIcon");
                }
                else
                {
                    if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Service))
                    {
                        productFeatures.Add("ServiceDeviceIcon");
                    }
                    if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Clm))
                    {
                        productFeatures.Add("CLMDeviceIcon");
                    }
                    if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.WiFi))
                    {
                        productFeatures.Add("WiFiDeviceIcon");
                    }
                }

                // Scale, ScaleClassIII and Trainer are checked apart from the branch above, so
                // their icons are added in either case.
                if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Scale))
                {
                    productFeatures.Add("ScaleDeviceIcon");
                }
                if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.ScaleClassIII))
                {
                    productFeatures.Add("ScaleClass3DeviceIcon");
                }
                if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Trainer))
                {
                    productFeatures.Add("TrainerDeviceIcon");
                }
                foreach (var feature in productFeatures)
                {
                    _generalInfo.TitleFeatures.Add(feature);
                }
            }));
        }

        /// <summary>
        /// Resolves the feature interfaces first, outside the dispatcher; if a required one is
        /// missing, UpdateFeatures throws before any field changes. All field writes then run
        /// together on the UI thread.
        /// </summary>
        internal void UpdateModel()
        {
            UpdateFeatures();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Generations other than Gen3, Mpc and Sc update no error widgets here.
                switch (_product.LiftGeneration)
                {
                    case Valtabex.Core.Enums.LiftGeneration.Gen3:
                        UpdateThirdgenOnlyModel();
                        break;
                    case Valtabex.Core.Enums.LiftGeneration.Mpc:
                    case Valtabex.Core.Enums.LiftGeneration.Sc:
                        UpdateMpcAndScOnlyModel();
                        break;
                }

                // Service dates are read only for products with the Service feature and shown as
                // dates without a time, for example "2030-01-15".
                if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Service))
                {
                    var serviceSettings = GetServiceSettings();
                    _lastServiceDate.Value = serviceSettings.LastServiceDate.Value.ToString("yyyy-MM-dd");
                    _nextServiceDate.Value = serviceSettings.NextServiceDate.Value.ToString("yyyy-MM-dd");
                }

                // Tests for the IClm feature interface, while CreateWidgets tests the Clm product
                // feature to decide whether the hoist id row is shown.
                if (_product.HasFeature<IClm>())
                {
                    _hoistId.Value = GetHoistId();
                }

                // Each counter key routes its value into the matching row; keys without a case are
                // ignored. StrapChanged, BeltChanged and BatteryChanged are formatted against
                // ServiceCounterLimit, while ServicePerformed writes its raw value into the
                // normalized-lifts row.
                foreach (var serviceCounter in _statisticsFeature.GetHoistServiceCounters())
                {
                    switch (serviceCounter.Key)
                    {
                        case Valtabex.Core.Enums.ServiceCounters.ServicePerformed:
                            _normLifts.Value = serviceCounter.Value;
                            break;
                        case Valtabex.Core.Enums.ServiceCounters.StrapChanged:
                            _strapCounter.Value = $"{serviceCounter.Value} / {ServiceCounterLimit}";
                            break;
                        case Valtabex.Core.Enums.ServiceCounters.BeltChanged:
                            _beltCounter.Value = $"{serviceCounter.Value} / {ServiceCounterLimit}";
                            break;
                        case Valtabex.Core.Enums.ServiceCounters.BatteryChanged:
                            _batteryCounter.Value = $"{serviceCounter.Value} / {ServiceCounterLimit}";
                            break;
                    }
                }

                // For total, heavy and overload lifts the LifetimeCounter key feeds SecondValue
                // and the ServiceCounter key feeds Value. Normalized lifts take only the lifetime
                // value here.
                foreach (var totalLiftValue in _statisticsFeature.GetTotalLiftCounters())
                {
                    switch (totalLiftValue.Key)
                    {
                        case Valtabex.Core.Enums.LiftCounters.LifetimeCounter:
                            _totalLifts.SecondValue = totalLiftValue.Value;
                            break;
                        case Valtabex.Core.Enums.LiftCounters.ServiceCounter:
                            _totalLifts.Value = totalLiftValue.Value;
                            break;
                    }
                }

                foreach (var normalizedLiftValue in _statisticsFeature.GetNormalizedLiftCounters())
                {
                    switch (normalizedLiftValue.Key)
                    {
                        case Valtabex.Core.Enums.LiftCounters.LifetimeCounter:
                            _normLifts.SecondValue = normalizedLiftValue.Value;
                            break;
                    }
                }

                foreach (var heavyLiftValue in _statisticsFeature.GetHeavyLiftCounters())
                {
                    switch (heavyLiftValue.Key)
                    {
                        case Valtabex.Core.Enums.LiftCounters.LifetimeCounter:
                            _heavyLifts.SecondValue = heavyLiftValue.Value;
                            break;
                        case Valtabex.Core.Enums.LiftCounters.ServiceCounter:
                            _heavyLifts.Value = heavyLiftValue.Value;
                            break;
                    }
                }

                foreach (var overloadValue in _statisticsFeature.GetOverloadLiftCounters())
                {
                    switch (overloadValue.Key)
                    {
                        case Valtabex.Core.Enums.LiftCounters.LifetimeCounter:
                            _overloadLifts.SecondValue = overloadValue.Value;
                            break;
                        case Valtabex.Core.Enums.LiftCounters.ServiceCounter:
                            _overloadLifts.Value = overloadValue.Value;
                            break;
                    }
                }
            }));
        }

        /// <summary>
        /// Asks the Mpc settings first and falls back to third-gen settings; returns null when
        /// neither feature is present.
        /// </summary>
        internal string GetHoistId()
        {
            return _settingsMpcFeature?.GetHoistId() ?? _settingsThirdGenFeature?.GetHoistId();
        }

        /// <summary>
        /// Each legacy getter reads only the ServiceCounter entry of the returned counter table,
        /// that is the count since the last service rather than over the lifetime.
        /// </summary>
        private uint GetLowBatteryWarningsService()
        {
            return _statisticsLegacyFeature.GetLowBatteryCounters()[Valtabex.Core.Enums.LiftCounters.ServiceCounter];
        }

        private uint GetCriticalBatteryWarningsService()
        {
            return _statisticsLegacyFeature.GetCriticalBatteryCounters()[Valtabex.Core.Enums.LiftCounters.ServiceCounter];
        }

        private uint GetHoistErrorsService()
        {
            return _statisticsLegacyFeature.GetHoistErrorsCounters()[Valtabex.Core.Enums.LiftCounters.ServiceCounter];
        }

        /// <summary>
        /// Gen3 path: fills the three error-widget rows from the legacy statistics counters.
        /// </summary>
        private void UpdateThirdgenOnlyModel()
        {
            _lowBatteryWarning.Value = GetLowBatteryWarningsService();
            _criticalBatteryWarning.Value = GetCriticalBatteryWarningsService();
            _hoistErrors.Value = GetHoistErrorsService();
        }

        /// <summary>
        /// Mpc and Sc path. Both calls use Dispatcher.Invoke, and since UpdateModel already runs
        /// them on the UI thread, WPF runs them inline.
        /// </summary>
        private void UpdateMpcAndScOnlyModel()
        {
            UpdateCurrentErrors();
            UpdateErrorLog();
        }

        /// <summary>
        /// Reloads the history range and moves the cursor to the latest entry, so any earlier
        /// navigation is lost. The label gives the position in the range: first id 10 and latest 14
        /// give a total of 4 and the label "5 / 5".
        /// </summary>
        public void UpdateErrorLog()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var firstErrorLog = _errorLogFeature?.GetFirstErrorLog();
                var currentErrorLogEntry = _errorLogFeature?.GetLatestErrorLog();

                _lastErrorLog = currentErrorLogEntry.LogId;
                _firstErrorLog = firstErrorLog.LogId;

                _totalErrorLogs = _lastErrorLog - _firstErrorLog;
                _currentErrorLogId = currentErrorLogEntry.LogId;

                // No log entry: every history field goes back to the placeholder and the shown
                // values are not read.
                if (currentErrorLogEntry.LogId == InvalidLogId)
                {
                    _logDateTime.Value = _notAvailableString;
                    _logId.Value = _notAvailableString;
                    _notificationLogCode.Value = _notAvailableString;
                    _notificationLogDescription.Value = _notAvailableString;
                    _notificationSource.Value = _notAvailableString;
                    return;
                }

                // Log time is converted to local time and shown to the minute.
                _logDateTime.Value = currentErrorLogEntry.LogDateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                _logId.Value = $"{_currentErrorLogId - _firstErrorLog + 1} / {(_totalErrorLogs + 1)}";
                // The code row shows the notification's numeric value; the description row shows
                // its enum description text.
                _notificationLogCode.Value = (uint)currentErrorLogEntry.Notification;
                _notificationLogDescription.Value = currentErrorLogEntry.Notification.GetDescription();
                _notificationSource.Value = currentErrorLogEntry.Source.GetDescription();
            }));
        }

        /// <summary>
        /// Moves one entry toward the latest id and stops at _lastErrorLog. With first id 10, last
        /// 14 and current 12, the cursor moves to 13, that entry is fetched, and the label reads "4
        /// / 5".
        /// </summary>
        public void NextErrorLog()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (_currentErrorLogId >= _lastErrorLog)
                {
                    return;
                }

                _currentErrorLogId++;

                var entry = GetErrorLog(_currentErrorLogId);
                _logDateTime.Value = entry.LogDateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                _logId.Value = $"{_currentErrorLogId - _firstErrorLog + 1} / {(_totalErrorLogs + 1)}";
                _notificationLogCode.Value = (uint)entry.Notification;
                _notificationLogDescription.Value = entry.Notification.GetDescription();
                _notificationSource.Value = entry.Source.GetDescription();
            }));
        }

        /// <summary>
        /// Returns the raw log id under the cursor, not its 1-based position shown in the label.
        /// </summary>
        public uint CurrentlyShownErrorlog()
        {
            return _currentErrorLogId;
        }

        /// <summary>
        /// Mirror of NextErrorLog: moves one entry toward the first id and stops at _firstErrorLog.
        /// With first id 10 and current 12, the cursor moves to 11 and the label reads "2 / 5" when
        /// the range holds 5 entries.
        /// </summary>
        public void PreviousErrorLog()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (_currentErrorLogId <= _firstErrorLog)
                {
                    return;
                }

                _currentErrorLogId--;

                var entry = GetErrorLog(_currentErrorLogId);
                _logDateTime.Value = entry.LogDateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                _logId.Value = $"{_currentErrorLogId - _firstErrorLog + 1} / {(_totalErrorLogs + 1)}";
                _notificationLogCode.Value = (uint)entry.Notification;
                _notificationLogDescription.Value = entry.Notification.GetDescription();
                _notificationSource.Value = entry.Source.GetDescription();
            }));
        }

        /// <summary>
        /// Rebuilds the current-errors rows from the notification status list each time. At most
        /// the first five slots are looked at, and slots holding NOTIFICATION_PUBLIC_NONE are
        /// skipped.
        /// </summary>
        public void UpdateCurrentErrors()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _mpcGenCurrentErrors.UIFields.Clear();
                var notifications = _notificationStatusMpcSc.GetNotificationStatus();
                // The index counts every slot examined, including empty ones, so each help button
                // is named after its slot position: for [NONE, A, B], A gets HelpCurrentError2 and
                // B gets HelpCurrentError3.
                var index = 0;
                foreach (var note in notifications.Take(5))
                {
                    if (note != Valtabex.Message.Enums.MpcScNotificationPublic.NOTIFICATION_PUBLIC_NONE)
                    {
                        var buttonText = index switch
                        {
                            0 => ButtonText.HelpCurrentError1,
                            1 => ButtonText.HelpCurrentError2,
                            2 => ButtonText.HelpCurrentError3,
                            3 => ButtonText.HelpCurrentError4,
                            4 => ButtonText.HelpCurrentError5,
                            _ => ButtonText.NotAvailable
                        };
                        // Each row shows the notification description and numeric code, with a
                        // help button in the fourth column.
                        var field = new DataFieldModel
                        {
                            Value = note.GetDescription(),
                            SecondValue = (int)note,
                            FourthButton = new ButtonModel()
                            {
                                Text = buttonText,
                                Tooltip = TooltipText.ErrorTooltip,
                                Command = _serviceController.ButtonCommand,
                            }
                        };
                        _mpcGenCurrentErrors.UIFields.Add(field);
                        GMLog.Info($"Hoist has error: {(int)note} - {note.GetDescription()}");
                    }

                    index++;
                }

                // When no slot held a notification, one row saying there are no errors is added so
                // the widget is never empty.
                if (_mpcGenCurrentErrors.UIFields.Count == 0)
                {
                    _mpcGenCurrentErrors.UIFields.Add(new DataFieldModel()
                    {
                        Value = TextLabel.NoErrors.ToLocalString()
                    });
                }
            }));
        }

        /// <summary>
        /// Re-resolves every feature interface on each call, so a feature that disappears is set
        /// back to null. Returns with the previous references when no product is set.
        /// </summary>
        private void UpdateFeatures()
        {
            if (_product == null)
            {
                return;
            }

            _statisticsFeature = _product.HasFeature<IStatistics>() ? _product.GetFeature<IStatistics>() : null;
            _settingsThirdGenFeature = _product.HasFeature<ISettingsThirdGen>() ? _product.GetFeature<ISettingsThirdGen>() : null;
            _settingsMpcFeature = _product.HasFeature<ISettingsMpc>() ? _product.GetFeature<ISettingsMpc>() : null;
            _settingsScFeature = _product.HasFeature<ISettingsSc>() ? _product.GetFeature<ISettingsSc>() : null;
            _errorLogFeature = _product.HasFeature<IErrorLog>() ? _product.GetFeature<IErrorLog>() : null;
            _notificationStatusMpcSc = _product.HasFeature<INotificationStatusMpcSc>() ? _product.GetFeature<INotificationStatusMpcSc>() : null;
            _statisticsLegacyFeature = _product.HasFeature<IStatisticsLegacy>() ? _product.GetFeature<IStatisticsLegacy>() : null;
            _batteryFeature = _product.HasFeature<IBattery>() ? _product.GetFeature<IBattery>() : null;

            // Battery, statistics and some settings feature are required; without any of them,
            // logs the problem and throws NullReferenceException, which stops UpdateModel before
            // any field is written.
            if (_batteryFeature == null ||
                _statisticsFeature == null ||
                !_product.HasSettingsFeature())
            {
                GMLog.Error("One or more features are missing in product");
                throw new NullReferenceException("One or more features are missing in product");
            }
        }

        /// <summary>
        /// Returns null when the product has no error-log feature.
        /// </summary>
        internal ErrorLogEntry GetErrorLog(uint id)
        {
            return _errorLogFeature?.GetErrorLog(id);
        }

        /// <summary>
        /// Prefers Mpc service settings and falls back to third-gen settings.
        /// </summary>
        private ServiceSettings GetServiceSettings()
        {
            return _settingsMpcFeature?.GetServiceSettings() ?? _settingsThirdGenFeature.GetServiceSettings();
        }

        /// <summary>
        /// Writes to the Mpc settings when present, else to the third-gen settings, in the same
        /// order that GetServiceSettings reads them.
        /// </summary>
        private void SetServiceSettings(ServiceSettings serviceSettings)
        {
            if (_settingsMpcFeature != null)
            {
                _settingsMpcFeature?.SetServiceSettings(serviceSettings);
            }
            else
            {
                _settingsThirdGenFeature.SetServiceSettings(serviceSettings);
            }
        }

        /// <summary>
        /// Records a completed service. With the Service feature, the last date becomes now (UTC)
        /// and the next date now plus the given months; the default 0 makes both the same instant,
        /// and 12 sets the next service a year ahead. The lift counters are then sent a table
        /// holding only the ServiceCounter key with value 0.
        /// </summary>
        internal void ResetService(int monthsUntilNextService = 0)
        {
            if (_product.HasProductFeature(Valtabex.Core.Enums.ProductFeatures.Service))
            {
                var serviceSettings = new ServiceSettings(
                    nextServiceDate: DateTime.UtcNow.AddMonths(monthsUntilNextService),
                    lastServiceDate: DateTime.UtcNow);

                SetServiceSettings(serviceSettings);
            }

            _statisticsFeature.SetTotalLiftCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });

            _statisticsFeature.SetNormalizedLiftCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });

            _statisticsFeature.SetHeavyLiftCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });

            _statisticsFeature.SetOverloadLiftCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });

            // Sends 0 for ServicePerformed, the counter that UpdateModel shows in the
            // normalized-lifts row.
            _statisticsFeature.SetHoistServiceCounters(new Dictionary<Valtabex.Core.Enums.ServiceCounters, uint>
            {
                { Valtabex.Core.Enums.ServiceCounters.ServicePerformed, 0 }
            });
        }

        /// <summary>
        /// Zeroes the service-period entries of the three Gen3 legacy counters; does nothing when
        /// the legacy statistics feature is missing.
        /// </summary>
        internal void ResetLegacyCounterService()
        {
            _statisticsLegacyFeature?.SetLowBatteryCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });
            _statisticsLegacyFeature?.SetCriticalBatteryCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });
            _statisticsLegacyFeature?.SetHoistErrorsCounters(new Dictionary<Valtabex.Core.Enums.LiftCounters, uint>
            {
                { Valtabex.Core.Enums.LiftCounters.ServiceCounter, 0 }
            });
        }

        /// <summary>
        /// Zeroes only the given maintenance counter. A battery change also resets the battery
        /// status through the battery feature that UpdateFeatures requires.
        /// </summary>
        internal void ResetMaintenanceCounter(Valtabex.Core.Enums.ServiceCounters counter)
        {
            _statisticsFeature?.SetHoistServiceCounters(new Dictionary<Valtabex.Core.Enums.ServiceCounters, uint>
            {
                { counter, 0 }
            });

            if (counter == Valtabex.Core.Enums.ServiceCounters.BatteryChanged)
            {
                _batteryFeature.ResetBatteryStatus();
            }
        }

        /// <summary>
        /// Sends the time to each settings feature present, Mpc first, then third-gen.
        /// </summary>
        internal void SetHoistDateTime(DateTime dateTime)
        {
            _settingsMpcFeature?.SetHoistDateTime(dateTime);
            _settingsThirdGenFeature?.SetHoistDateTime(dateTime);
        }

        /// <summary>
        /// Like SetHoistDateTime, writes the id to each settings feature present.
        /// </summary>
        public void SetHoistId(string id)
        {
            _settingsMpcFeature?.SetHoistId(id);
            _settingsThirdGenFeature?.SetHoistId(id);
        }

        /// <summary>
        /// Prefers the Mpc settings, falls back to third-gen, then unwraps the result with Value.
        /// </summary>
        public ProductInfo GetHoistProductInfo()
        {
            var productInfo = _settingsMpcFeature?.GetHoistProductInfo() ?? _settingsThirdGenFeature?.GetHoistProductInfo();
            return productInfo.Value;
        }

        /// <summary>
        /// Runs the error-log download on a pool thread and blocks the caller until it ends; the
        /// handler and token are passed through so progress can be reported and the download
        /// cancelled.
        /// </summary>
        internal IReadOnlyList<ErrorLogEntry> GetAllErrorLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            IReadOnlyList<ErrorLogEntry> logs = new List<ErrorLogEntry>();
            // The lambda overwrites the empty list, so the result is null when no error-log
            // feature is present.
            var task = Task.Run(() => logs = _errorLogFeature?.GetAllErrorLogs(eventHandler, token));

            try
            {
                task.Wait();
            }
            catch (AggregateException ex)
            {
                // Rethrows the inner exception of the AggregateException from Wait, so callers see
                // the feature's own exception type rather than the wrapper.
                throw ex.InnerException;
            }

            task.Dispose();

            return logs;
        }
    }
}
