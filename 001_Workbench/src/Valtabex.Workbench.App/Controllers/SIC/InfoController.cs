/*
 * Runs the info page for a connected hoist. It shows statistics widgets, resets statistics,
 * downloads or clears trainer and CLM logs as CSV files, and polls the hoist clock. Button presses
 * come in through ButtonCommand and are checked against product configuration and features, then
 * confirmed in a dialog before the action runs against the InfoModel, mostly on a worker thread.
 * Product identification events wait until firmware resources are reported loaded, then rebuild
 * the model and widgets. That rebuild also sets _initialized, which gates Update and StartPolling.
 * Polling continues until StopPolling cancels the shared token source.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Features.TrainerLog;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc.Trainer;
using Valtabex.Core.ModuleHandler.ThirdGen.Clm;
using Valtabex.Message.Exceptions;
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Language.Resources;
using Workbench.Model;
using Workbench.Views.SIC;
using WPFLocalizeExtension.Engine;

namespace Workbench.Controllers.SIC
{
    /// <summary>
    /// Receives two event types from the aggregator: product identification results, and resource
    /// update status, which unblocks identification handling.
    /// </summary>
    public class InfoController : BindableBase, IController, IListener<ProductIdentificationSicEventArgs>, IListener<ResourceUpdatesAvailableEventArgs>
    {
        #region private fields
        /// <summary>
        /// Read on every access, so it reflects whatever product CoreManager currently holds rather
        /// than one captured at construction.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;
        /// <summary>
        /// Base folder for trainer log exports; a subfolder named after the hoist serial number is
        /// created beneath it when saving.
        /// </summary>
        private readonly string _trainerLogFileDirectory = $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}/Valtabex/Logs/Trainer Logs";
        /// <summary>
        /// Base folder for CLM log exports; both lift generation branches of DownloadCLMLog save
        /// beneath it per serial number.
        /// </summary>
        private readonly string _logDirectory = $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}/Valtabex/Logs/CLM Logs";

        private InfoModel _model;
        /// <summary>
        /// Header columns for the trainer CSV. Each field is followed by the separator, so with ";"
        /// the header reads "Date;Time;...;End battery 2 voltage [V];" with a trailing separator.
        /// </summary>
        private readonly string[] _trainerLogFileFields = { "Date", "Time", "Weight [kg]", "Duration [s]", "Battery 1 state", "End battery 1 voltage [V]", "Battery 2 state", "End battery 2 voltage [V]" };
        /// <summary>
        /// Third-generation CLM header has five columns; the MPC header below adds a sixth, "Type".
        /// </summary>
        private readonly string[] _clmCsvFieldsThirdGen = { "Date", "Time", "Duration [s]", "Weight [kg]", "Height [cm]" };
        private readonly string[] _clmCsvFieldsMpc = { "Date", "Time", "Duration [s]", "Weight [kg]", "Height [cm]", "Type" };
        private const string _logFileExtension = ".csv";
        private const string _logFileFilter = "Excel spreadsheets (.csv)|*.csv";
        /// <summary>
        /// Trainer and MPC CLM entries whose LogId equals this all-ones 32-bit value are left out
        /// of exports; third-generation CLM entries are filtered only for null.
        /// </summary>
        private const uint InvalidLogId = 0xFFFFFFFF;
        /// <summary>
        /// Shared overlay that supplies the progress handler and the cancellation token passed to
        /// every log download.
        /// </summary>
        private ProgressOverlayController progressOverLayController = new ProgressOverlayController();
        private UserControl _view;
        private ObservableCollection<Widget> _cardsView;
        /// <summary>
        /// True only after UpdateModel found the product usable; Update and StartPolling do nothing
        /// while it is false.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Prevents a second polling loop from starting; StartPolling clears it in its finally
        /// block when the loop ends.
        /// </summary>
        private bool _taskRunning = false;
        /// <summary>
        /// Completed when a firmware update finished status arrives; identification handling awaits
        /// it. A completed TaskCompletionSource stays completed, so identifications after the first
        /// one do not wait.
        /// </summary>
        private TaskCompletionSource<bool> FirmwareRessourcesLoaded = new TaskCompletionSource<bool>();
        /// <summary>
        /// StartPolling replaces this with a fresh source each time, so a cancelled token is never
        /// reused; StopPolling cancels whichever source is current.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        #endregion
        #region public properties
        /// <summary>
        /// Set through SetProperty so bindings are notified when the view is replaced.
        /// </summary>
        public UserControl View
        {
            get
            {
                return _view;
            }
            set
            {
                SetProperty<UserControl>(ref _view, value);
            }
        }

        /// <summary>
        /// Replaced as a whole in the identification handler once the model has rebuilt its
        /// widgets.
        /// </summary>
        public ObservableCollection<Widget> CardsView
        {
            get
            {
                return _cardsView;
            }   
            set
            {
                SetProperty(ref _cardsView, value);
            }
        }

        #endregion
        #region constructor
        /// <summary>
        /// Order matters: the command must exist before the model, which receives it. The model is
        /// registered on the event aggregator, and the view is created last because it takes this
        /// controller.
        /// </summary>
        public InfoController()
        {
           
            this.ButtonCommand = new RelayCommand<object>(x => this.HandleButtonCommand(x));
            _model = new InfoModel(this.ButtonCommand);
            WBMainWindowController.Instance.EventAggregator.AddListener(_model);
            CardsView = new ObservableCollection<Widget>();
            View = new TrainerView(this);
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Entry point for every page button; x carries a boxed ButtonText. When the product is
        /// configured, each button checks its feature first and returns silently if it is absent.
        /// Statistics and CLM actions need the Clm product feature; trainer log actions and paging
        /// need ITrainerLog. NoResponseException goes to the connection handler, and any other
        /// error is logged and shown with the button name.
        /// </summary>
        private void HandleButtonCommand(object x)
        {
            try
            {
                if(_product.IsConfigured())
                {
                    GMLog.Info($"Button {(ButtonText)x} pressed.");

                    switch ((ButtonText)x)
                    {
                        // Reset is gated on the CLM feature alone, although the confirmed action
                        // also resets trainer statistics.
                        case ButtonText.ResetStatistics:
                            
                            if(!_product.HasProductFeature(ProductFeatures.Clm))
                            {
                                return;
                            }
                            ShowResetStatisticsPrompt(x);
                            break;
                        case ButtonText.DownloadClmLog:
                            if (!_product.HasProductFeature(ProductFeatures.Clm))
                            {
                                return;
                            }
                            ShowDownloadCLMLogPrompt(x);
                            break;
                        case ButtonText.ClearClmLog:
                            if (!_product.HasProductFeature(ProductFeatures.Clm))
                            {
                                return;
                            }
                            ShowClearCLMLogPrompt(x);
                            break;
                        case ButtonText.DownloadTrainerLog:
                            if (!_product.HasFeature<ITrainerLog>())
                            {
                                return;
                            }
                            ShowDownloadTrainerLogPrompt(x);
                            break;
                        case ButtonText.ClearTrainerLog:
                            if (!_product.HasFeature<ITrainerLog>())
                            {
                                return;
                            }
                            ShowClearTrainerLogPrompt(x);
                            break;
                        // Next and Previous page through trainer log entries in the model
                        // directly, with no confirmation dialog.
                        case ButtonText.Next:
                            if (!_product.HasFeature<ITrainerLog>())
                            {
                                return;
                            }
                            _model.NextTrainerLog();
                            break;
                        case ButtonText.Previous:
                            if (!_product.HasFeature<ITrainerLog>())
                            {
                                return;
                            }
                            _model.PreviousTrainerLog();
                            break;
                        default: break;

                    }
                }
                else
                {
                    // An unconfigured product gets a message dialog instead of the action, for
                    // every button value.
                    WBMainWindowController.Instance.InvokeDialogMessage((ButtonText)x, DialogMessage.ProductNotConfiguredMessage);
                }               
            }
            catch (NoResponseException ex)
            {
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch(Exception ex)
            {
                var buttonValue = $"An error occoured on action: {(ButtonText)x}";
                GMLog.Error(buttonValue, ex);
                WBMainWindowController.Instance.InvokeDialogMessage(buttonValue, ex.Message);
            }
        }
        /// <summary>
        /// Each Show*Prompt method opens a dialog with a cancel option and passes the matching
        /// action as its callback.
        /// </summary>
        private void ShowResetStatisticsPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.ResetStatisticsPrompt, () => this.ResetStatistics());
        }
        private void ShowDownloadTrainerLogPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.DownloadTrainerLogPrompt, () => this.DownloadTrainerLog());
        }

        private void ShowClearTrainerLogPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.ClearTrainerLogPrompt, () => this.ClearTrainerLog());
        }

        private void ShowDownloadCLMLogPrompt(object x)
        {

            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.DownloadClmLogPrompt, () =>
            {
                DownloadCLMLog();
            });
        }

        private void ShowClearCLMLogPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.ClearClmLogPrompt, () => this.ClearCLMLog());
        }
        /// <summary>
        /// Shows the Info menu and loads data only when four conditions hold: the product has
        /// statistics, its hoist protocol is not too old, it is configured, and no firmware update
        /// is pending. If any one fails, for example a pending firmware update on a configured
        /// product, the menu is hidden and _initialized is cleared.
        /// </summary>
        private void UpdateModel()
        {
            try
            {
                if (_product.HasFeature<IStatistics>() && !_product.IsHoistProtocolTooOld() && _product.IsConfigured() && !CoreManager.Instance.AnyFirmwareUpdatesPending())
                {
                    WBMainWindowController.Instance.SetMenuVisibility((int)ViewHeader.InfoHeader, true);
                    _model.UpdateModel();
                    _initialized = true;
                }
                else
                {
                    _initialized = false;
                    WBMainWindowController.Instance.SetMenuVisibility((int)ViewHeader.InfoHeader, false);
                }
            }
            catch (NoResponseException ex)
            {
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch (Exception ex)
            {
                var errorMessage = "An error occoured while reading data";
                GMLog.Error(errorMessage, ex);
                WBMainWindowController.Instance.InvokeDialogMessage(errorMessage, ex.Message);
            }
        }

        private static string GetLogText([System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            return $"{caller} threw exception at line {lineNumber}";
        }

        /// <summary>
        /// The progress dialog is opened on the calling thread. The CLM and trainer resets and the
        /// reload run on a worker thread, and the success dialog appears only after that work
        /// completes.
        /// </summary>
        private async void ResetStatistics()
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithProgress(ButtonText.ResetStatistics, DialogMessage.ResettingStatisticsMessage);
            await Task.Run(() =>
            {
                _model.ResetClmStatistics();
                _model.ResetTrainerStatistics();
                _model.UpdateModel();
            });
            WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ResetStatistics, DialogMessage.CompletedSuccessMessage);
        }

        /// <summary>
        /// The whole export runs on a worker thread. The thread culture is switched to the
        /// localization culture, so the list separator and entry formatting follow the UI language;
        /// for example German uses ";" and US English ",".
        /// </summary>
        private async void DownloadTrainerLog()
        {
            await Task.Run(async () =>
            {

                // The previous culture is kept so it can be restored before the save dialog is
                // shown.
                var ci = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = LocalizeDictionary.Instance.Culture;
                var sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                var hoistIdString = _model.GetHoistId();
                var hoistIdCsv = $"Hoist ID: {hoistIdString}";
                var trainerLogEntryFields = string.Empty;
                // A first line of "sep=" plus the separator tells Excel which delimiter to use
                // when it opens the CSV.
                var fileSep = $"sep={sep}";


                foreach (var field in _trainerLogFileFields)
                {
                    trainerLogEntryFields += field + sep;
                }
                // File layout: separator hint, hoist ID line, column header, then one line per
                // accepted entry.
                var logEntriesStringList = new List<string> { fileSep, hoistIdCsv, trainerLogEntryFields };

                await progressOverLayController.ShowLogProgressWindow(Resources.DownloadingMessage);

                // Errors are held here instead of thrown at once, so the progress overlay is
                // closed in every outcome before the error is rethrown.
                Exception exception = null;
                var cancelled = false;
                try
                {
                    // The model reports progress to the overlay. Cancelling from the overlay
                    // surfaces as OperationCanceledException, which ends the download without
                    // writing a file.
                    var logEntries = _model.GetAllTrainerLogs(progressOverLayController.Handler, progressOverLayController.CancellationToken);

                    foreach (var entry in logEntries)
                    {
                        if (entry != null && entry.LogId != InvalidLogId)
                        {
                            logEntriesStringList.Add(entry.ToString(sep));
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    cancelled = true;
                }
                catch (Exception ex)
                {
                    exception = ex;
                }

                await progressOverLayController.CloseLogProgressWindow();

                if (exception != null)
                {
                    throw exception;
                }

                if (!cancelled)
                {
                    // Built while the localized culture is still active, so the suffix is the UI
                    // language tag, such as "de-DE". The time format uses hyphens because colons
                    // are not allowed in Windows file names.
                    var fileName = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";

                    CultureInfo.CurrentCulture = ci;

                    var info = _model.GetHoistProductInfo();
                    var sn = info.HoistSerialNumber;
                    var folderPath = $"{_trainerLogFileDirectory}\\{sn}";
                    // CreateDirectory creates any missing parent folders and returns the existing
                    // folder if it is already there.
                    var dirInfo = Directory.CreateDirectory(folderPath);

                    // The dialog is created and shown through the dispatcher because this code
                    // runs on a worker thread. ShowDialog returns a nullable bool, so comparing
                    // with true treats both false and null as a cancelled save.
                    var saveFileDlg = System.Windows.Application.Current.Dispatcher.Invoke(() => new SaveFileDialog
                    {
                        InitialDirectory = dirInfo.FullName,
                        FileName = fileName,
                        DefaultExt = _logFileExtension,
                        Filter = _logFileFilter
                    });

                    if (System.Windows.Application.Current.Dispatcher.Invoke(() => saveFileDlg.ShowDialog()) == true)
                    {
                        fileName = saveFileDlg.FileName;
                        File.WriteAllLines(fileName, logEntriesStringList);
                        // Opens Explorer with the saved file selected.
                        Process.Start("explorer.exe", $"/select,\"{fileName}\"");
                    }
                }
            });
        }

        /// <summary>
        /// Everything runs on a worker thread: progress dialog, clearing the hoist's trainer log,
        /// refreshing the model's trainer log data, then the success dialog.
        /// </summary>
        private async void ClearTrainerLog()
        {
            await Task.Run(() =>
            {
                WBMainWindowController.Instance.InvokeDialogMessageWithProgress(ButtonText.ClearTrainerLog, DialogMessage.ClearingClmLogMessage);
                _model.ClearAllTrainerLogs();
                _model.UpdateTrainerLog();
                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ClearTrainerLog, DialogMessage.CompletedSuccessMessage);
            });
        }

        /// <summary>
        /// Same flow as DownloadTrainerLog, but the reader and header depend on lift generation.
        /// Gen3 uses the third-generation reader and five columns; every other generation uses the
        /// MPC reader, the Type column and the InvalidLogId filter. Files go under the CLM log
        /// folder.
        /// </summary>
        private async void DownloadCLMLog()
        {
            await Task.Run(async () =>
            {

                var ci = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = LocalizeDictionary.Instance.Culture;
                var sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                var hoistIdString = _model.GetHoistId();
                var hoistIdCsv = $"Hoist ID: {hoistIdString}";

                var clmLogEntryFields = string.Empty;
                var fileSep = $"sep={sep}";

                if (_product.LiftGeneration == LiftGeneration.Gen3)
                {
                    foreach (var field in _clmCsvFieldsThirdGen)
                    {
                        clmLogEntryFields = clmLogEntryFields + field + sep;
                    }

                    var logEntriesStringList = new List<string> { fileSep, hoistIdCsv, clmLogEntryFields };

                    await progressOverLayController.ShowLogProgressWindow(Resources.DownloadingMessage);

                    Exception exception = null;
                    var cancelled = false;
                    try
                    {
                        var logEntries = _model.GetAllCLMLogsThirdGen(progressOverLayController.Handler, progressOverLayController.CancellationToken);

                        foreach (var entry in logEntries)
                        {
                            if (entry != null)
                            {
                                logEntriesStringList.Add(entry.ToString(sep));
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        cancelled = true;
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    // Closed before any captured error is rethrown, so the overlay never stays
                    // open after a failure.
                    await progressOverLayController.CloseLogProgressWindow();

                    if (exception != null)
                    {
                        throw exception;
                    }
                    
                    if (!cancelled)
                    { 
                        var fileName = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";

                        CultureInfo.CurrentCulture = ci;

                        var info = _model.GetHoistProductInfo();
                        var sn = info.HoistSerialNumber;
                        var folderPath = $"{_logDirectory}\\{sn}";
                        var dirInfo = Directory.CreateDirectory(folderPath);

                        var saveFileDlg = System.Windows.Application.Current.Dispatcher.Invoke(() => new SaveFileDialog
                        {
                            InitialDirectory = dirInfo.FullName,
                            FileName = fileName,
                            DefaultExt = _logFileExtension,
                            Filter = _logFileFilter
                        });

                        if (System.Windows.Application.Current.Dispatcher.Invoke(() => saveFileDlg.ShowDialog()) == true)
                        {
                            fileName = saveFileDlg.FileName;
                            File.WriteAllLines(fileName, logEntriesStringList);
                            Process.Start("explorer.exe", $"/select,\"{fileName}\"");
                        }
                    }
                }
                else

                {
                    // Covers every generation other than Gen3.
                    foreach (var field in _clmCsvFieldsMpc)
                    {
                        clmLogEntryFields = clmLogEntryFields + field + sep;
                    }

                    var logEntriesStringList = new List<string> { fileSep, hoistIdCsv, clmLogEntryFields};

                    await progressOverLayController.ShowLogProgressWindow(Resources.DownloadingMessage);

                    Exception exception = null;
                    var cancelled = false;
                    try
                    {
                        var logEntries = _model.GetAllCLMLogsMpcGen(progressOverLayController.Handler, progressOverLayController.CancellationToken);

                        foreach (var entry in logEntries)
                        {
                            // Unlike the Gen3 branch, MPC entries are also filtered on
                            // InvalidLogId.
                            if (entry != null && entry.LogId != InvalidLogId)
                            {
                                logEntriesStringList.Add(entry.ToString(sep));
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        cancelled = true;
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    await progressOverLayController.CloseLogProgressWindow();

                    if (exception != null)
                    {
                        throw exception;
                    }                

                    if (!cancelled)
                    {
                        var fileName = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";

                        CultureInfo.CurrentCulture = ci;

                        var info = _model.GetHoistProductInfo();
                        var sn = info.HoistSerialNumber;
                        var folderPath = $"{_logDirectory}\\{sn}";
                        var dirInfo = Directory.CreateDirectory(folderPath);

                        var saveFileDlg = System.Windows.Application.Current.Dispatcher.Invoke(() => new SaveFileDialog
                        {
                            InitialDirectory = dirInfo.FullName,
                            FileName = fileName,
                            DefaultExt = _logFileExtension,
                            Filter = _logFileFilter
                        });

                        if (System.Windows.Application.Current.Dispatcher.Invoke(() => saveFileDlg.ShowDialog()) == true)
                        {
                            fileName = saveFileDlg.FileName;
                            File.WriteAllLines(fileName, logEntriesStringList);
                            Process.Start("explorer.exe", $"/select,\"{fileName}\"");
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Clears the lift logs and reports success. Unlike the trainer variant, it shows no
        /// progress dialog and does not refresh model data.
        /// </summary>
        private async void ClearCLMLog()
        {
            await Task.Run(() =>
            {
                _model.ClearAllLiftLogs();
                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ClearClmLog, DialogMessage.CompletedSuccessMessage);
            });
        }


        #endregion

        /// <summary>
        /// Waits until firmware resources are loaded before acting. On Finished, it builds a fresh
        /// model with the same command and runs UpdateModel to evaluate gating and load data. It
        /// then creates the widgets, publishes them to CardsView and notifies CoreManager. Any
        /// other status hides the menu and clears _initialized. Being async void, it returns to the
        /// event dispatcher at the await.
        /// </summary>
        public async void Handle(ProductIdentificationSicEventArgs message)
        {
            await FirmwareRessourcesLoaded.Task;

            if (message.Status == IdentificationStatus.Finished)
            {
                UpdatePrimaryCommands();
                _model = new InfoModel(ButtonCommand);
                UpdateModel();
                _model.CreateWidgets();
                CardsView = _model.GetWidgets();
                CoreManager.Instance.NotifyModelUpdated(GetType());
            }
            else
            {
                _initialized = false;
                WBMainWindowController.Instance.SetMenuVisibility((int)ViewHeader.InfoHeader, false);
            }
        }
        private void UpdatePrimaryCommands()
        {
        }

        /// <summary>
        /// Builds the hamburger menu entry. The label is the upper-cased header text, and Tag and
        /// TargetPageType identify this controller type for navigation.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            var item = new HamburgerMenuGlyphItem()
            {
                Glyph = "\uE946"
                ,
                Label = this.Header.ToString().ToUpper(),
                Tag = this.GetType().Name,
                TargetPageType = this.GetType()
            };
            return item;
        }
        /// <summary>
        /// Refreshes the hoist time every 30 seconds until the token is cancelled. Cancellation
        /// surfaces as OperationCanceledException, either from the explicit check or from the
        /// delay. Any exception from UpdateHoistTime ends the loop and reaches StartPolling.
        /// </summary>
        private async Task PollHoistTime(CancellationToken cancellationToken)
        {
            await Task.Run(async () =>
            {
                while (true)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    _model.UpdateHoistTime();
                    await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
                }

            }, cancellationToken);
        }

        /// <summary>
        /// Cancels only when a loop is running. _taskRunning is reset by StartPolling's finally
        /// block, not here.
        /// </summary>
        public void StopPolling()
        {
            if (_taskRunning)
            {
                GMLog.Info("Hoist time polling stopped.");
                cts.Cancel();
            }
        }

        public ICommand ButtonCommand { get; internal set; }

        /// <summary>
        /// Starts only if the page is initialized, no loop is running and the product has an RTC.
        /// It then creates a new token source and awaits the loop. Being async void, it returns to
        /// its caller at the first await while polling continues.
        /// </summary>
        public async void StartPolling()
        {
            if (_initialized)
            {
                if (!_taskRunning)
                {
                    if (!_product.HasRtc())
                    {
                        return;
                    }

                    GMLog.Info("Hoist time polling started.");
                    cts = new CancellationTokenSource();

                    try
                    {
                        // Set before awaiting so that a second StartPolling call made during
                        // polling returns without starting another loop.
                        _taskRunning = true;
                        await PollHoistTime(cts.Token);
                    }
                    catch (OperationCanceledException)
                    {
                        //Polling command has been cancelled. No error handling necessary.
                    }
                    catch (NoResponseException ex)
                    {
                        // On lost connection the token is cancelled first, then the connection
                        // handler is informed.
                        StopPolling();
                        CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
                    }
                    catch (Exception ex)
                    {
                        GMLog.Error("Hoist time polling failed",ex);
                    }
                    finally
                    {
                        _taskRunning = false;
                    }
                }
            }
        }
        /// <summary>
        /// Only the FirmwareUpdateFinished status releases waiting identification handlers;
        /// TrySetResult ignores repeated completions.
        /// </summary>
        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
            {
                FirmwareRessourcesLoaded.TrySetResult(true);
            }
        }
        /// <summary>
        /// External refresh request; it reloads model data only after a successful identification
        /// has initialized the page.
        /// </summary>
        public void Update()
        {
            if (_initialized)
            {
                _model.UpdateModel();
            }
        }

        /// <summary>
        /// Also cast to int for SetMenuVisibility, which identifies this page's menu entry.
        /// </summary>
        public ViewHeader Header => ViewHeader.InfoHeader;

    }
}
