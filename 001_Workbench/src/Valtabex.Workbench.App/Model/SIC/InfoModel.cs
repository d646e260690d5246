/*
 * Builds and refreshes the hoist information widgets: a hoist clock, lift statistics, CLM weekly
 * statistics, trainer statistics and a browsable trainer history. The constructor creates every
 * DataFieldModel with a not-available placeholder. CreateWidgets groups those same objects into
 * Widget instances according to the features the current product reports, and UpdateModel writes
 * fresh values into them on the UI dispatcher. UpdateFeatures, called at the start of UpdateModel,
 * caches the product's feature interfaces in fields that the reset, clear, log-download and
 * trainer-log methods use later, so those methods depend on UpdateModel having run for the current
 * product. Trainer history browsing keeps first, last and current log ids in fields that
 * UpdateTrainerLog sets and NextTrainerLog and PreviousTrainerLog step through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Workbench.Extensions;
using Valtabex.Core;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.TrainerLog;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc.Trainer;
using Workbench.Enums;
using Workbench.Properties;
using Valtabex.Core.ModuleHandler.Mpc.Clm;
using Valtabex.Core.ModuleHandler.ThirdGen.Clm;
using Valtabex.Core.EventHandlers;
using Valtabex.SettingsManager;
using System.Windows;
using Valtabex.Message.Enums;
using Valtabex.Core.Enums;
using Workbench.Core.Communication;

namespace Workbench.Model
{
    public class InfoModel
    {
        /// <summary>
        /// Sometimes HoistLoop responds the log with id 4294967295 if there are no logs.
        /// Since this value is determined not only by ourselves,
        /// the it is possible the default value changes in the future
        /// Bring the value only from here if this happens.
        /// </summary>
        const uint InvalidLogId = 0xFFFFFFFFu;

        /// <summary>
        /// Widgets built by CreateWidgets; each is created only when the product has the matching
        /// feature or RTC, so any of them may stay null.
        /// </summary>
        private Widget _trainerStatistics;
        private Widget _trainerLog;
        private Widget _statistics;
        private Widget _liftHistory;
        private Widget _dateTime;
        /// <summary>
        /// Returned as-is by GetWidgets. CreateWidgets only appends to it, so a second call adds a
        /// second set of widgets after the first.
        /// </summary>
        private ObservableCollection<Widget> _widgetList;

        /// <summary>
        /// Re-read from CoreManager on every access, so each method works against whichever product
        /// is current at that moment rather than one captured at construction.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;

        /// <summary>
        /// Lifetime trainer counters shown in the trainer statistics widget; UpdateModel fills only
        /// their Value from the LifetimeCounter entries.
        /// </summary>
        private DataFieldModel _trainerSessions;
        private DataFieldModel _trainerTime;
        private DataFieldModel _trainerNormalizedLifts;

        /// <summary>
        /// Rows of the trainer history widget, all rewritten together by UpdateLogEntry for the log
        /// currently being viewed.
        /// </summary>
        private DataFieldModel _logDateTime;
        private DataFieldModel _logId;
        private DataFieldModel _logWeight;
        private DataFieldModel _logDurationMinutes;
        private DataFieldModel _logBattery1EndState;
        private DataFieldModel _logBattery2EndState;
        private DataFieldModel _logBattery1EndVoltageV;
        private DataFieldModel _logBattery2EndVoltageV;
        /// <summary>
        /// Holds no value, only the Previous and Next buttons that drive PreviousTrainerLog and
        /// NextTrainerLog through the shared command.
        /// </summary>
        private DataFieldModel _logNavigation;

        /// <summary>
        /// Browsing bounds and cursor for the trainer history. All are zero until UpdateTrainerLog
        /// runs, and the current id is kept within [first, last] by the Next/Previous guards.
        /// </summary>
        private uint _firstTrainerLog;
        private uint _lastTrainerLog;
        private uint _totalTrainerLogs;
        private uint _currentTrainerLogId;

        /// <summary>
        /// CLM weekly statistics rows, filled only when the product has IClm.
        /// </summary>
        private DataFieldModel _lastResetDate;
        private DataFieldModel _totalLiftsLastWeek;
        private DataFieldModel _avgLiftsPerWeek;
        private DataFieldModel _numberOfWeighings;

        /// <summary>
        /// Lift counter rows with up to three columns: Value is the lifetime counter, SecondValue
        /// the service counter and ThirdValue the CLM counter since the last reset.
        /// </summary>
        private DataFieldModel _totalLifts;
        private DataFieldModel _normLifts;
        private DataFieldModel _heavyLifts;
        private DataFieldModel _overloadLifts;

        /// <summary>
        /// Localized once at construction and used both as the initial value of every field and as
        /// the reset value when data is missing.
        /// </summary>
        private readonly string _notAvailableString = TextLabel.NotAvailable.ToLocalString();
        private readonly string _sinceLastReset = TextLabel.SinceLastReset.ToLocalString();
        private readonly string _lifeSpan = TextLabel.LifeSpan.ToLocalString();
        private readonly string _sinceLastService = TextLabel.SinceLastService.ToLocalString();

        /// <summary>
        /// WPF pack URI prefix; each widget appends its icon file name to it.
        /// </summary>
        private readonly string _iconPath = "pack://application:,,,/Resources/Icons/WidgetIcons/";

        private DataFieldModel _localTime;
        private DataFieldModel _utcTime;
        /// <summary>
        /// One command instance is bound to every button this model creates: Previous, Next and
        /// Reset statistics.
        /// </summary>
        private readonly ICommand _btnCommand;

        /// <summary>
        /// Feature interfaces cached by UpdateFeatures. Each is null when the product lacks that
        /// feature, which is why most call sites use the null-conditional operator.
        /// </summary>
        private ISettingsMpc _settingsMpcFeature;
        private ISettingsThirdGen _settingsThirdGenFeature;
        private ITrainer _trainerFeature;
        private ITrainerLog _trainerLogFeature;
        private IClm _clmFeature;
        private ILiftLogMpc _liftLogMpcFeature;
        private ILiftLogThirdGen _liftLogThirdGenFeature;
        private IStatistics _statisticsFeature;
        private IScale _scaleFeature;

        /// <summary>
        /// Creates all fields up front so widgets built later show the not-available text until the
        /// first UpdateModel. The weight-unit dependent keys are chosen here from
        /// Settings.Default.WeightUnit, so a later change of unit does not relabel them.
        /// </summary>
        public InfoModel(ICommand btnCommand)
        {
            _widgetList = new ObservableCollection<Widget>();
            _btnCommand = btnCommand;

            _lastResetDate = new DataFieldModel { Key = TextLabel.StatisticsResetDate, Value = _notAvailableString };
            _totalLiftsLastWeek = new DataFieldModel { Key = TextLabel.TotalLiftsPerWeek, Value = _notAvailableString };
            _avgLiftsPerWeek = new DataFieldModel { Key = TextLabel.AverageLiftsPerWeek, Value = _notAvailableString };
            _numberOfWeighings = new DataFieldModel { Key = TextLabel.NumberOfWeighings, Value = _notAvailableString };

            _localTime = new DataFieldModel() { Key = TextLabel.LocalDateTime, Value = _notAvailableString };
            _utcTime = new DataFieldModel() { Key = TextLabel.DateTime, Value = _notAvailableString };

            // Key and SecondKey give the label in two forms; the unit-specific one (for example
            // normal lifts with kg or lbs) is used as the primary key.
            _totalLifts = new DataFieldModel
            {
                Key = TextLabel.TotalLifts,
                Value = _notAvailableString,
                SecondKey = TextLabel.TotalLifts,
                SecondValue = _notAvailableString
            };

            _normLifts = new DataFieldModel
            {
                Key = Settings.Default.WeightUnit == WeightUnit.SI_UNIT_LBS ? TextLabel.NormalLiftsWithUnitUS : TextLabel.NormalLiftsWithUnitMetric,
                Value = _notAvailableString,
                SecondKey = TextLabel.NormalLifts,
                SecondValue = _notAvailableString
            };

            _heavyLifts = new DataFieldModel
            {
                Key = Settings.Default.WeightUnit == WeightUnit.SI_UNIT_LBS ? TextLabel.HeavyLiftsWithUnitUS : TextLabel.HeavyLiftsWithUnitMetric,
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

            _trainerSessions = new DataFieldModel
            {
                Key = TextLabel.TotalTrainerSessions,
                Value = _notAvailableString
            };
            _trainerTime = new DataFieldModel { Key = TextLabel.TotalTrainerTime, Value = _notAvailableString };
            _trainerNormalizedLifts = new DataFieldModel
            {
                Key = Settings.Default.WeightUnit == WeightUnit.SI_UNIT_LBS ? TextLabel.TotalTrainerNormalizedLiftsUS : TextLabel.TotalTrainerNormalizedLiftsMetric,
                Value = _notAvailableString
            };

            _logDateTime = new DataFieldModel { Key = TextLabel.Date, Value = _notAvailableString };
            _logId = new DataFieldModel { Key = TextLabel.LogId, Value = _notAvailableString };
            _logWeight = new DataFieldModel
            {
                Key = Settings.Default.WeightUnit == WeightUnit.SI_UNIT_LBS ? TextLabel.TrainerWeightSupportUS : TextLabel.TrainerWeightSupportMetric,
                Value = _notAvailableString
            };
            _logDurationMinutes = new DataFieldModel { Key = TextLabel.TrainerDuration, Value = _notAvailableString };
            _logBattery1EndState = new DataFieldModel { Key = TextLabel.Battery1State, Value = _notAvailableString };
            _logBattery2EndState = new DataFieldModel { Key = TextLabel.Battery2State, Value = _notAvailableString };
            _logBattery1EndVoltageV =
                new DataFieldModel { Key = TextLabel.TrainerEndBattery1, Value = _notAvailableString };
            _logBattery2EndVoltageV =
                new DataFieldModel { Key = TextLabel.TrainerEndBattery2, Value = _notAvailableString };
            // The navigation row has no Key or Value. Both buttons carry the same command and
            // differ only in their text and tooltip.
            _logNavigation = new DataFieldModel
            {
                Button = new ButtonModel
                {
                    Text = ButtonText.Previous,
                    Tooltip = TooltipText.PreviousLogToolTip,
                    Command = _btnCommand
                },
                SecondButton = new ButtonModel
                {
                    Text = ButtonText.Next,
                    Tooltip = TooltipText.NextLogToolTip,
                    Command = _btnCommand
                }
            };
        }

        /// <summary>
        /// Sets the default for the third, since-last-reset column. With CLM the column exists, so
        /// it starts as not-available until UpdateModel writes the CLMCounter value. Without CLM it
        /// is nulled, matching the three-column lift widget that has no such column.
        /// </summary>
        private void UpdateLiftHistoryFields()
        {
            if (_product.HasFeature<IClm>())
            {
                _totalLifts.ThirdValue = _notAvailableString;
                _normLifts.ThirdValue = _notAvailableString;
                _heavyLifts.ThirdValue = _notAvailableString;
                _overloadLifts.ThirdValue = _notAvailableString;
            }
            else
            {
                _totalLifts.ThirdValue = null;
                _normLifts.ThirdValue = null;
                _heavyLifts.ThirdValue = null;
                _overloadLifts.ThirdValue = null;
            }
        }

        /// <summary>
        /// Must run after the product is known. The dual-motor check reads the settings features
        /// cached by UpdateFeatures; if UpdateModel has not run yet, both are null and the
        /// second-battery rows are left out. Widget creation is marshalled to the UI thread because
        /// the collection may be bound to the view.
        /// </summary>
        public void CreateWidgets()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (_product.HasRtc())
                {
                    // In each widget TitlePanelWidth equals the sum of its column widths; here 170
                    // + 200 = 370.
                    _dateTime = new Widget
                    {
                        TitleIcon = _iconPath + "Hoist-Time.png",
                        Title = WidgetTitle.HoistTime,
                        TitlePanelWidth = 370,
                        UIFields = new ObservableCollection<DataFieldModel> { _localTime, _utcTime },
                        FirstColumnWidth = 170,
                        SecondColumnWidth = 200
                    };
                    _widgetList.Add(_dateTime);
                }

                // With CLM, the lift table gets a fourth column (210 + 150 + 150 + 150 = 660) and
                // a separate statistics widget with a reset button. Without CLM, only three
                // columns remain (210 + 150 + 150 = 510).
                if (_product.HasFeature<IClm>())
                {
                    _liftHistory = new Widget
                    {
                        TitleIcon = _iconPath + "Lift-Log.png",
                        Title = WidgetTitle.LiftStatistics,
                        TitlePanelWidth = 660,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                            new DataFieldModel
                            {
                                // This first row has no keys and serves as the column header:
                                // lifespan, since last service and since last reset.
                                Value = _lifeSpan,
                                SecondValue = _sinceLastService,
                                ThirdValue = _sinceLastReset
                            },
                            _totalLifts,
                            _normLifts,
                            _heavyLifts,
                            _overloadLifts
                        },
                        FirstColumnWidth = 210,
                        SecondColumnWidth = 150,
                        ThirdColumnWidth = 150,
                        FourthColumnWidth = 150
                    };
                    _widgetList.Add(_liftHistory);

                    // Width 370 = 220 + 150. The title button sends the shared command, and
                    // ResetClmStatistics is the method that clears these values.
                    _statistics = new Widget
                    {
                        TitleIcon = _iconPath + "Statistics.png",
                        Title = WidgetTitle.Statistics,
                        TitlePanelWidth = 370,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                            _lastResetDate,
                            _totalLiftsLastWeek,
                            _avgLiftsPerWeek,
                            _numberOfWeighings
                        },
                        FirstColumnWidth = 220,
                        SecondColumnWidth = 150,
                        TitleButton = new ButtonModel
                        {
                            Text = ButtonText.ResetStatistics,
                            Tooltip = TooltipText.ResetStatisticsTooltip,
                            Command = _btnCommand
                        }
                    };
                    _widgetList.Add(_statistics);
                }
                else
                {
                    _liftHistory = new Widget
                    {
                        TitleIcon = _iconPath + "Lift-Log.png",
                        Title = WidgetTitle.LiftStatistics,
                        TitlePanelWidth = 510,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                            new DataFieldModel
                            {
                                Value = _lifeSpan,
                                SecondValue = _sinceLastService
                            },
                            _totalLifts,
                            _normLifts,
                            _heavyLifts,
                            _overloadLifts
                        },
                        FirstColumnWidth = 210,
                        SecondColumnWidth = 150,
                        ThirdColumnWidth = 150,
                    };
                    _widgetList.Add(_liftHistory);
                }

                // Only the lifetime column exists here (300 + 100 = 400), matching UpdateModel,
                // which copies only LifetimeCounter entries into the trainer rows.
                if (_product.HasFeature<ITrainer>())
                {
                    _trainerStatistics = new Widget
                    {
                        TitleIcon = _iconPath + "Statistics.png",
                        Title = WidgetTitle.TrainerStatistics,
                        TitlePanelWidth = 400,
                        UIFields = new ObservableCollection<DataFieldModel>
                        {
                            new DataFieldModel
                            {
                                Value = _lifeSpan
                            },
                            _trainerSessions,
                            _trainerTime,
                            _trainerNormalizedLifts
                        },
                        FirstColumnWidth = 300,
                        SecondColumnWidth = 100,
                    };
                    _widgetList.Add(_trainerStatistics);
                }

                if (_product.HasFeature<ITrainerLog>())
                {
                    // Base row order: date, weight, duration, battery 1 state and voltage, log id,
                    // navigation.
                    var fields = new ObservableCollection<DataFieldModel>
                        {
                            _logDateTime, _logWeight, _logDurationMinutes, _logBattery1EndState,
                            _logBattery1EndVoltageV, _logId, _logNavigation
                        };

                    // Second battery fields for trainers that support it
                    if (_settingsMpcFeature?.GetHoistSettings().DualMotor
                        ?? _settingsThirdGenFeature?.GetHoistSettings().DualMotor == true)
                    {
                        // Inserting at 5 and then 6 puts battery 2 state and voltage directly
                        // after battery 1 voltage and before the log id. The condition takes the
                        // MPC DualMotor value when that feature exists; otherwise it compares the
                        // third-generation value with true, so a missing feature yields false.
                        fields.Insert(5, _logBattery2EndState);
                        fields.Insert(6, _logBattery2EndVoltageV);
                    }

                    _trainerLog = new Widget
                    {
                        TitleIcon = _iconPath + "Lift-Log.png",
                        Title = WidgetTitle.TrainerHistory,
                        TitlePanelWidth = 400,
                        UIFields = fields,
                        FirstColumnWidth = 200,
                        SecondColumnWidth = 200
                    };
                    _widgetList.Add(_trainerLog);
                }
            });
        }

        /// <summary>
        /// Returns the live collection, so widgets added by a later CreateWidgets call appear in it
        /// too.
        /// </summary>
        public ObservableCollection<Widget> GetWidgets()
        {
            return _widgetList;
        }

        /// <summary>
        /// Refreshes the cached features first; UpdateFeatures throws when statistics or both
        /// settings features are missing, and then nothing is updated. Next it resets the third
        /// lift column before the dispatcher block overwrites it with CLM values. The writes
        /// themselves run on the UI thread.
        /// </summary>
        internal void UpdateModel()
        {
            UpdateFeatures();
            UpdateLiftHistoryFields();

            Application.Current.Dispatcher.Invoke(() =>
            {
                if (_product.HasFeature<ITrainer>())
                {
                    // Only the LifetimeCounter entry is used. If several entries carry that key,
                    // the last one wins.
                    foreach (var trainerSession in _trainerFeature?.GetTrainerCounters())
                        if (trainerSession.Key == LiftCounters.LifetimeCounter)
                            _trainerSessions.Value = trainerSession.Value;

                    foreach (var trainerNormalizedLifts in _trainerFeature?.GetNormalizedTrainerLifts())
                        if (trainerNormalizedLifts.Key == LiftCounters.LifetimeCounter)
                            _trainerNormalizedLifts.Value = trainerNormalizedLifts.Value;

                    // Seconds are shown as days.hours:minutes:seconds; for example, 90061 s
                    // becomes "01.01:01:01".
                    foreach (var trainerTime in _trainerFeature?.GetTrainerTimeCounters())
                        if (trainerTime.Key == LiftCounters.LifetimeCounter)
                            _trainerTime.Value = System.TimeSpan.FromSeconds(trainerTime.Value).ToString("dd\\.hh\\:mm\\:ss");

                    // The trainer history is loaded here only for MPC products. UpdateTrainerLog
                    // is called on the UI thread, and its own Dispatcher.Invoke then runs inline.
                    if (_product.LiftGeneration == LiftGeneration.Mpc) UpdateTrainerLog();
                }

                if (_product.HasFeature<IClm>())
                {
                    // Shown as a local calendar date only. The value becomes null if the CLM
                    // feature is absent.
                    _lastResetDate.Value = _clmFeature?.GetStatisticsResetDate().ToLocalTime().ToString("yyyy-MM-dd");
                    _totalLiftsLastWeek.Value = _clmFeature?.GetTotalLiftsLastWeek();
                    _avgLiftsPerWeek.Value = _clmFeature?.GetAvgLiftPerWeek();
                    _numberOfWeighings.Value = _scaleFeature?.GetNumberOfTare();

                    // Each counter dictionary is spread over the three columns by key. Keys other
                    // than Lifetime, Service and CLM are ignored, and a missing key leaves that
                    // column at its previous value.
                    foreach (var totalLift in _statisticsFeature.GetTotalLiftCounters())
                        switch (totalLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _totalLifts.Value = totalLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _totalLifts.SecondValue = totalLift.Value;
                                break;
                            case LiftCounters.CLMCounter:
                                _totalLifts.ThirdValue = totalLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var normLift in _statisticsFeature.GetNormalizedLiftCounters())
                        switch (normLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _normLifts.Value = normLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _normLifts.SecondValue = normLift.Value;
                                break;
                            case LiftCounters.CLMCounter:
                                _normLifts.ThirdValue = normLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var heavyLift in _statisticsFeature.GetHeavyLiftCounters())
                        switch (heavyLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _heavyLifts.Value = heavyLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _heavyLifts.SecondValue = heavyLift.Value;
                                break;
                            case LiftCounters.CLMCounter:
                                _heavyLifts.ThirdValue = heavyLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var overloadLift in _statisticsFeature.GetOverloadLiftCounters())
                        switch (overloadLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _overloadLifts.Value = overloadLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _overloadLifts.SecondValue = overloadLift.Value;
                                break;
                            case LiftCounters.CLMCounter:
                                _overloadLifts.ThirdValue = overloadLift.Value;
                                break;
                            default:
                                break;
                        }
                }
                else
                {
                    // Same mapping without CLM, so CLMCounter entries are ignored and ThirdValue
                    // stays null as set by UpdateLiftHistoryFields.
                    foreach (var totalLift in _statisticsFeature.GetTotalLiftCounters())
                        switch (totalLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _totalLifts.Value = totalLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _totalLifts.SecondValue = totalLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var normLift in _statisticsFeature.GetNormalizedLiftCounters())
                        switch (normLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _normLifts.Value = normLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _normLifts.SecondValue = normLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var heavyLift in _statisticsFeature.GetHeavyLiftCounters())
                        switch (heavyLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _heavyLifts.Value = heavyLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _heavyLifts.SecondValue = heavyLift.Value;
                                break;
                            default:
                                break;
                        }

                    foreach (var overloadLift in _statisticsFeature.GetOverloadLiftCounters())
                        switch (overloadLift.Key)
                        {
                            case LiftCounters.LifetimeCounter:
                                _overloadLifts.Value = overloadLift.Value;
                                break;
                            case LiftCounters.ServiceCounter:
                                _overloadLifts.SecondValue = overloadLift.Value;
                                break;
                            default:
                                break;
                        }
                }

                // Same clock refresh as UpdateHoistTime. The hoist time is shown as returned and
                // converted to local time, both to the minute.
                if (_product.HasRtc())
                {
                    var dateTime = CoreManager.Instance.GetHoistDateTime();
                    _localTime.Value = dateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                    _utcTime.Value = dateTime.ToString("yyyy-MM-dd HH:mm");
                }
            });
        }

        /// <summary>
        /// Loads the bounds of the stored trainer logs and shows the newest one. Callers must have
        /// run UpdateFeatures first so the trainer log feature is cached.
        /// </summary>
        public void UpdateTrainerLog()
        {
            TrainerLogEntry firstTrainerLog = _trainerLogFeature?.GetFirstTrainerLog();

            TrainerLogEntry lastTrainerLog = _trainerLogFeature?.GetLatestTrainerLog();

            _lastTrainerLog = lastTrainerLog.LogId;
            _firstTrainerLog = firstTrainerLog.LogId;
            // The span between ids, so the count of logs is this plus one. With first 10 and last
            // 14 this is 4, displayed as a total of 5.
            _totalTrainerLogs = _lastTrainerLog - _firstTrainerLog;
            // Browsing starts at the newest log, which is why only Previous has an effect right
            // after this call.
            _currentTrainerLogId = lastTrainerLog.LogId;

            UpdateLogEntry(lastTrainerLog);
        }

        /// <summary>
        /// Rewrites every trainer history row from one entry on the UI thread. The parameter is
        /// whichever entry is being viewed, not necessarily the newest one.
        /// </summary>
        private void UpdateLogEntry(TrainerLogEntry lastTrainerLog)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The no-logs marker clears every row, including both battery 2 rows, even when
                // they are not in the widget.
                if (lastTrainerLog.LogId == InvalidLogId)
                {
                    _logDateTime.Value = _notAvailableString;
                    _logId.Value = _notAvailableString;
                    _logWeight.Value = _notAvailableString;
                    _logDurationMinutes.Value = _notAvailableString;
                    _logBattery1EndState.Value = _notAvailableString;
                    _logBattery1EndVoltageV.Value = _notAvailableString;
                    _logBattery2EndState.Value = _notAvailableString;
                    _logBattery2EndVoltageV.Value = _notAvailableString;
                }
                else
                {
                    // Grams to kilograms, then to pounds when the unit setting is LBS, read on
                    // every call. For example, 75500 g is 75.5 kg, which is about 166.449 lb and
                    // is shown as 166.4.
                    var weightKg = lastTrainerLog.WeightG / 1000d;
                    var weight = Settings.Default.WeightUnit == WeightUnit.SI_UNIT_LBS ? weightKg * 2.20462262 : weightKg;

                    _logDateTime.Value = lastTrainerLog.LogTimeFinished.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                    // Shows the 1-based position within the stored range. With first 10, current
                    // 12 and total 4 the text is "3 / 5".
                    _logId.Value = $"{_currentTrainerLogId - _firstTrainerLog + 1} / {_totalTrainerLogs + 1}";
                    _logWeight.Value = System.Math.Round(weight, 1, System.MidpointRounding.AwayFromZero);
                    // Only the minutes and seconds components are formatted, so 754 s shows as
                    // "12:34"; the hours component is not part of the format.
                    _logDurationMinutes.Value =
                        System.TimeSpan.FromSeconds(lastTrainerLog.DurationS).ToString("mm\\:ss");
                    _logBattery1EndState.Value = $"{lastTrainerLog.Battery1State}";
                    // Millivolts to volts with one decimal, rounding halves away from zero. For
                    // example, 24250 mV becomes 24.25, which is shown as 24.3.
                    _logBattery1EndVoltageV.Value =
                        System.Math.Round(lastTrainerLog.Battery1EndVoltageMv / 1000.0f, 1,
                            System.MidpointRounding.AwayFromZero);
                    _logBattery2EndState.Value = $"{lastTrainerLog.Battery2State}";
                    _logBattery2EndVoltageV.Value =
                        System.Math.Round(lastTrainerLog.Battery2EndVoltageMv / 1000.0f, 1,
                            System.MidpointRounding.AwayFromZero);
                }
            });
        }

        /// <summary>
        /// Steps toward newer logs and stops at the last id. Before UpdateTrainerLog has run, every
        /// bound is 0, so the guard returns at once.
        /// </summary>
        public void NextTrainerLog()
        {
            if (_currentTrainerLogId >= _lastTrainerLog)
                return;

            _currentTrainerLogId++;
            // Fetches the entry by its id, so the ids between the first and last log are expected
            // to be contiguous.
            TrainerLogEntry lastTrainerLog = _trainerLogFeature?.GetTrainerLog(_currentTrainerLogId);
            UpdateLogEntry(lastTrainerLog);
        }

        /// <summary>
        /// Mirror of NextTrainerLog, stepping toward older logs and stopping at the first id.
        /// </summary>
        public void PreviousTrainerLog()
        {
            if (_currentTrainerLogId <= _firstTrainerLog)
                return;

            _currentTrainerLogId--;
            TrainerLogEntry lastTrainerLog = _trainerLogFeature?.GetTrainerLog(_currentTrainerLogId);
            UpdateLogEntry(lastTrainerLog);
        }

        /// <summary>
        /// Re-fetches every feature on each call, so features that disappear from the product
        /// become null instead of keeping a stale reference. When no product is loaded, the
        /// previously cached features are kept.
        /// </summary>
        private void UpdateFeatures()
        {
            if (_product is null)
                return;

            // Settings might be missing if that's the case, both will be null, and we will throw exception later on
            _settingsMpcFeature = _product.HasFeature<ISettingsMpc>() ? _product.GetFeature<ISettingsMpc>() : null;
            _settingsThirdGenFeature = _product.HasFeature<ISettingsThirdGen>() ? _product.GetFeature<ISettingsThirdGen>() : null;

            _statisticsFeature = _product.HasFeature<IStatistics>() ? _product.GetFeature<IStatistics>() : null;
            _trainerFeature = _product.HasFeature<ITrainer>() ? _product.GetFeature<ITrainer>() : null;
            _trainerLogFeature = _product.HasFeature<ITrainerLog>() ? _product.GetFeature<ITrainerLog>() : null;
            _clmFeature = _product.HasFeature<IClm>() ? _product.GetFeature<IClm>() : null;
            _liftLogMpcFeature = _product.HasFeature<ILiftLogMpc>() ? _product.GetFeature<ILiftLogMpc>() : null;
            _liftLogThirdGenFeature = _product.HasFeature<ILiftLogThirdGen>() ? _product.GetFeature<ILiftLogThirdGen>() : null;
            _scaleFeature = _product.HasFeature<IScale>() ? _product.GetFeature<IScale>() : null;

            var commModules = _product.GetCommModules();
            foreach (Valtabex.Core.Modules.ThirdGen.Communication.CommModule module in commModules)
                ((Valtabex.Core.Modules.ThirdGen.ThirdGenModule)module).HasFlag<Valtabex.Core.ModuleFlags.ThirdGen.LegacyCommModuleFlag>();

            // Statistics and at least one settings feature are mandatory for UpdateModel. The
            // error is logged before it is thrown, so the caller sees a NullReferenceException
            // carrying this message.
            if ((_statisticsFeature is null) || (_settingsMpcFeature is null && _settingsThirdGenFeature is null))
            {
                GMLog.Error("One or more features are missing in product");
                throw new System.NullReferenceException("One or more features are missing in product");
            }
        }

        /// <summary>
        /// The MPC settings are preferred; the third-generation settings are used only when that
        /// result is null. Returns null when neither feature exists.
        /// </summary>
        internal string GetHoistId()
        {
            return _settingsMpcFeature?.GetHoistId() ?? _settingsThirdGenFeature?.GetHoistId();
        }

        /// <summary>
        /// Each dictionary holds only the CLMCounter key set to 0; no Lifetime or Service entry is
        /// passed. Each call is skipped when the trainer feature is absent.
        /// </summary>
        internal void ResetTrainerStatistics()
        {
            _trainerFeature?.SetNormalizedTrainerLifts(new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.CLMCounter, 0}
            });

            _trainerFeature?.SetTrainerCounters(new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.CLMCounter, 0}
            });

            _trainerFeature?.SetTrainerTimeCounters(new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.CLMCounter, 0}
            });
        }

        /// <summary>
        /// Takes the product info from the MPC settings when available, otherwise from the
        /// third-generation settings, and unwraps it.
        /// </summary>
        public ProductInfo GetHoistProductInfo()
        {
            var hoistProductInfo = _settingsMpcFeature?.GetHoistProductInfo() ?? _settingsThirdGenFeature?.GetHoistProductInfo();
            return hoistProductInfo.Value;
        }

        /// <summary>
        /// Calls both generations' log clear, and each call is skipped when its feature is null, so
        /// only the present generation is cleared.
        /// </summary>
        public void ClearAllLiftLogs()
        {
            _liftLogMpcFeature?.ClearAllCLMLogs();
            _liftLogThirdGenFeature?.ClearAllCLMLogs();
        }

        /// <summary>
        /// Backs the Reset statistics button of the CLM statistics widget. It needs the CLM and
        /// statistics features cached by UpdateFeatures, because both are called without a null
        /// check, while the scale feature is optional.
        /// </summary>
        public void ResetClmStatistics()
        {
            _clmFeature.ClearWeeklyStatistics();
            // Stored in UTC; UpdateModel later shows it converted to local time as a date.
            _clmFeature.SetStatisticsResetDate(System.DateTime.UtcNow);
            // Only the CLM column of each lift counter is zeroed; the lifetime and service entries
            // are not part of the dictionaries.
            _statisticsFeature.SetTotalLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
            _statisticsFeature.SetNormalizedLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
            _statisticsFeature.SetHeavyLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
            _statisticsFeature.SetOverloadLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
            _scaleFeature?.SetNumberOfTare(0);
        }

        internal void ClearAllTrainerLogs()
        {
            _trainerLogFeature.ClearAllTrainerLogs();
        }

        /// <summary>
        /// Runs the download on the thread pool and blocks the caller until it ends. The token and
        /// progress handler pass straight to the feature. The result is null when the trainer log
        /// feature is absent, because the null-conditional call overwrites the empty list.
        /// </summary>
        internal IReadOnlyList<TrainerLogEntry> GetAllTrainerLogs(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            IReadOnlyList<TrainerLogEntry> logs = new List<TrainerLogEntry>();
            var task = Task.Run(() =>
            {
                logs = _trainerLogFeature?.GetAllTrainerLogs(eventHandler, token);
            });

            try
            {
                task.Wait();
            }
            catch (System.AggregateException e)
            {
                // Unwraps the AggregateException from Wait so callers see the exception type
                // raised inside the download, for example a cancellation.
                throw e.InnerException;
            }

            task.Dispose();

            return logs;
        }

        /// <summary>
        /// Same blocking thread-pool pattern as GetAllTrainerLogs, for MPC CLM logs. The result is
        /// null when the MPC lift log feature is absent.
        /// </summary>
        internal IReadOnlyList<CLMLiftLogEntryMpc> GetAllCLMLogsMpcGen(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            IReadOnlyList<CLMLiftLogEntryMpc> logs = new List<CLMLiftLogEntryMpc>();
            var task = Task.Run(() =>
            {
                logs = _liftLogMpcFeature?.GetAllCLMLogs(eventHandler, token);
            });

            try
            {
                task.Wait();
            }
            catch (System.AggregateException e)
            {
                throw e.InnerException;
            }

            task.Dispose();

            return logs;
        }

        /// <summary>
        /// Same pattern for third-generation CLM logs. The result is null when that feature is
        /// absent.
        /// </summary>
        internal IReadOnlyList<ClmLogEntryThirdGen> GetAllCLMLogsThirdGen(LogStatusEventHandler eventHandler, CancellationToken token = default)
        {
            IReadOnlyList<ClmLogEntryThirdGen> logs = new List<ClmLogEntryThirdGen>();
            var task = Task.Run(() =>
            {
                logs = _liftLogThirdGenFeature?.GetAllCLMLogs(eventHandler, token);
            });

            try
            {
                task.Wait();
            }
            catch (System.AggregateException e)
            {
                throw e.InnerException;
            }

            task.Dispose();

            return logs;
        }

        /// <summary>
        /// Refreshes only the two clock rows on the UI thread, without re-reading features or
        /// counters, so it can be called more often than UpdateModel.
        /// </summary>
        internal void UpdateHoistTime()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (_product.HasRtc())
                {
                    var dateTime = CoreManager.Instance.GetHoistDateTime();
                    _localTime.Value = dateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
                    _utcTime.Value = dateTime.ToString("yyyy-MM-dd HH:mm");
                }
            });
        }
    }
}
