/*
 * Drives the service page: it builds a ServiceModel and a ServiceView, and sends every press of
 * ButtonCommand through HandleButtonCommand. Most actions first open a dialog and hand it a
 * callback; the callback runs the model work on a background task, refreshes the model, shows a
 * success dialog and records telemetry. Product identification events wait until a
 * firmware-resource update event has completed FirmwareRessourcesLoaded. After that they rebuild
 * the model and widgets and show or hide the Service menu. Error help joins a notification code
 * with text from ErrorDescriptionsFileManager. Error log download reads every entry behind a
 * cancellable progress overlay and saves the entries as a CSV file that uses the culture's list
 * separator.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Notification;
using Valtabex.Core.Model;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using WPFLocalizeExtension.Engine;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using Valtabex.Message.Enums;
using Workbench.Enums;
using System.Windows.Input;
using Valtabex.Message.Exceptions;
using Workbench.Language.Resources;
using Workbench.Views.SIC;

namespace Workbench.Controllers.SIC
{
    public class ServiceController : BindableBase, IController, IListener<ProductIdentificationSicEventArgs>, IListener<ResourceUpdatesAvailableEventArgs>
    {
        /// <summary>
        /// Reads CoreManager.Instance.Product on every access, so after a new product is identified
        /// each method sees that product instead of one captured at construction.
        /// </summary>
        private Valtabex.Core.Model.Product _product => CoreManager.Instance.Product;

        #region Public Properties

        public System.Windows.Controls.UserControl View { get => _view; set => SetProperty(ref _view, value); }
        public System.Collections.ObjectModel.ObservableCollection<Widget> CardsView { get => _cardsView; set => SetProperty(ref _cardsView, value); }
        public System.Collections.ObjectModel.ObservableCollection<ButtonModel> PrimaryCommands { get; set; }
        public ICommand ButtonCommand { get; internal set; }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// These bounds go to the integer-input dialog for the service-complete prompt, so the user
        /// picks between 3 and 12 months until the next service.
        /// </summary>
        private const int MinMonthsUntilNextService = 3;
        private const int MaxMonthsUntilNextService = 12;
        /// <summary>
        /// Error log entries whose LogId equals this all-ones value are dropped from the CSV
        /// export.
        /// </summary>
        private const uint InvalidLogId = 0xFFFFFFFF;
        private const string _csvExtension = ".csv";
        private const string _csvFilter = "Excel spreadsheets (.csv)|*.csv";
        /// <summary>
        /// Base folder for saved error logs; DownloadErrorLog creates a subfolder named after the
        /// hoist serial number beneath it.
        /// </summary>
        private readonly string _logDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}/Valtabex/Logs/Error Logs";
        /// <summary>
        /// Set at the start of each download to the list separator of the localization culture, and
        /// used for the sep header, the column labels and every entry line.
        /// </summary>
        private string _delimiter = string.Empty;
        /// <summary>
        /// Column titles joined with the delimiter into the second CSV line; each entry line comes
        /// from ErrorLogEntry.ToString with the same delimiter.
        /// </summary>
        private readonly string[] _errorLogCsvFields = { "Date", "Time", "Log Id", "Error code", "Error Description", "Error Source", "Present" };

        private Model.ServiceModel _model;
        private System.Windows.Controls.UserControl _view;
        private System.Collections.ObjectModel.ObservableCollection<Widget> _cardsView;
        /// <summary>
        /// One overlay shared by downloads; its Handler and CancellationToken are passed to the
        /// model while logs are read, so cancelling in the overlay ends the read with
        /// OperationCanceledException.
        /// </summary>
        private ProgressOverlayController progressOverLayController = new ProgressOverlayController();
        private ButtonModel _downloadErrorLogButtonModel;
        private ErrorDescriptionsFileManager _errorDescriptionsFileManager;
        /// <summary>
        /// Completed by the FirmwareUpdateFinished resource event and awaited by the identification
        /// handler. Because it is never replaced, the first completion lets every later
        /// identification pass straight through.
        /// </summary>
        private TaskCompletionSource<bool> FirmwareRessourcesLoaded = new TaskCompletionSource<bool>();

        #endregion Private Fields

        #region Ctor

        public ServiceController()
        {
            // HandleButtonCommand casts the command parameter to ButtonText, so anything bound to
            // this command must pass a ButtonText value as its parameter.
            ButtonCommand = new RelayCommand<object>((x) => HandleButtonCommand(x));
            _errorDescriptionsFileManager = new ErrorDescriptionsFileManager();

            _downloadErrorLogButtonModel = new ButtonModel()
            {
                Text = ButtonText.DownloadErrorLog,
                IconResource = "DownloadFile",
                Command = ButtonCommand,
                Tooltip = TooltipText.DownloadErrorLogToolTip,
            };

            // The download button starts out present; UpdatePrimaryCommands later removes it for
            // Gen3 products and puts it back first for the others.
            PrimaryCommands = new ObservableCollection<ButtonModel>() { _downloadErrorLogButtonModel };

            // The model receives this controller and is then registered with the main window's
            // event aggregator so it gets events directly.
            _model = new Model.ServiceModel(this);
            WBMainWindowController.Instance.EventAggregator.AddListener(_model);

            CardsView = new ObservableCollection<Widget>();
            // The setter raises change notification, so replacing this collection later, as the
            // identification handler does, rebinds the cards shown in the view.
            CardsView = _model.GetWidgets();

            // The view is created last and gets this controller, whose commands, model and cards
            // are already in place.
            View = new Views.SIC.ServiceView(this);
        }
        #endregion Ctor

        #region Private Methods
        /// <summary>
        /// Presses are ignored when the product lacks the settings feature. An unconfigured product
        /// gets a not-configured dialog titled with the pressed button. Otherwise the press is
        /// logged and dispatched. A NoResponseException goes to the core's no-connection handler;
        /// any other exception is logged and shown in a dialog.
        /// </summary>
        private void HandleButtonCommand(object x)
        {
            try
            {

                if (_product.HasSettingsFeature() == false)
                {
                    return;
                }

                if (_product.IsConfigured())
                {
                    GMLog.Info($"Button {(ButtonText)x} pressed.");

                    switch ((ButtonText)x)
                    {
                        case ButtonText.UpdateTime:
                            break;

                        case ButtonText.ResetStatistics:
                            break;

                        case ButtonText.ClearErrorLog:
                            break;

                        case ButtonText.SetHoistId:

                            // Setting the hoist ID also needs the SetHoistID product feature;
                            // without it the press does nothing.
                            if (_product.HasProductFeature(ProductFeatures.SetHoistID) == false)
                            {
                                return;
                            }
                            ShowSetHoistIdPrompt();
                            break;

                        case ButtonText.ResetWarnings:
                            ShowResetWarningsPrompt(x);
                            break;

                        case ButtonText.ServiceComplete:
                            ShowServiceCompletePrompt(x);
                            break;

                        case ButtonText.StrapChanged:
                            ShowStrapChangedPrompt(x);
                            break;

                        case ButtonText.BatteryChanged:
                            ShowBatteryChangedPrompt(x);
                            break;

                        case ButtonText.TimingBeltChanged:
                            ShowTimingBeltChangedPrompt(x);
                            break;

                        case ButtonText.DownloadErrorLog:
                            ShowDownloadErrorLogPrompt(x);
                            break;

                        // Update, Next and Previous go straight to the model with no confirmation
                        // dialog.
                        case ButtonText.Update:
                            _model.UpdateCurrentErrors();
                            break;

                        case ButtonText.Next:
                            _model.NextErrorLog();
                            break;

                        case ButtonText.Previous:
                            _model.PreviousErrorLog();
                            break;

                        case ButtonText.Help:
                            ShowErrorLogHelp();
                            break;

                        // The five current-error help buttons map to zero-based positions 0 to 4
                        // in the notification status list.
                        case ButtonText.HelpCurrentError1:
                            ShowCurrentErrorHelp(0);
                            break;

                        case ButtonText.HelpCurrentError2:
                            ShowCurrentErrorHelp(1);
                            break;

                        case ButtonText.HelpCurrentError3:
                            ShowCurrentErrorHelp(2);
                            break;

                        case ButtonText.HelpCurrentError4:
                            ShowCurrentErrorHelp(3);
                            break;

                        case ButtonText.HelpCurrentError5:
                            ShowCurrentErrorHelp(4);
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    WBMainWindowController.Instance.InvokeDialogMessage((ButtonText)x, DialogMessage.ProductNotConfiguredMessage);
                }
            }
            catch (NoResponseException ex)
            {
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch (Exception ex)
            {
                string warningMessage = $"An error occoured on action: {(ButtonText)x}";
                GMLog.Error(warningMessage, ex);
                WBMainWindowController.Instance.InvokeDialogMessage(warningMessage, ex.Message);
            }
        }

        /// <summary>
        /// Does nothing if the product lacks INotificationStatusMpcSc or the list is too short; for
        /// example, HelpCurrentError4 (index 3) with only two active notifications shows no dialog.
        /// </summary>
        private void ShowCurrentErrorHelp(int currentErrorIndex)
        {
            INotificationStatusMpcSc feature = _product.GetFeature<INotificationStatusMpcSc>();
            if (feature != null)
            {
                List<MpcScNotificationPublic> notificationStatus = feature.GetNotificationStatus();
                if (notificationStatus.Count() > currentErrorIndex)
                {
                    ShowErrorHelp(notificationStatus.ElementAt(currentErrorIndex));
                }
            }
        }

        /// <summary>
        /// Asks the model which error log index is on screen, fetches that entry and shows help for
        /// its notification.
        /// </summary>
        private void ShowErrorLogHelp()
        {
            // Find current error log
            ErrorLogEntry errorLog = _model.GetErrorLog(_model.CurrentlyShownErrorlog());

            // Find corresponding information to error log
            ShowErrorHelp(errorLog.Notification);
        }

        /// <summary>
        /// The dialog title is the notification's description. The body holds the fault code
        /// heading and number, then the description block and the mitigation block, with blank
        /// lines between them.
        /// </summary>
        private void ShowErrorHelp(MpcScNotificationPublic notification)
        {
            // All strings
            string notificationDescription = notification.GetDescription();
            StringBuilder faultInformation = new StringBuilder();
            faultInformation.AppendLine(Workbench.Language.Resources.Resources.FaultCode);
            // Casting the notification to uint shows the raw numeric code instead of the enum
            // member name.
            faultInformation.AppendLine(((uint)notification).ToString());
            faultInformation.AppendLine(Environment.NewLine);
            string faultDescription = string.Empty;
            string faultMitigation = string.Empty;

            ErrorInfo error = null;
            // With no descriptions loaded, error stays null and both sections fall through to the
            // NotAvailable text.
            if (_errorDescriptionsFileManager.GetDescriptions() != null)
            {
                // If the descriptions contain the same fault code more than once, the first match
                // is used.
                error = _errorDescriptionsFileManager.GetDescriptions().FirstOrDefault(o => o.Faultcode == notification);
            }
            //Check language
            if (error != null)
            {
                // Danish text is chosen when either Danish field is non-empty, so both Danish
                // fields are used together even if one is empty; English is used only when both
                // are empty.
                if (Properties.Settings.Default.Language == LanguageUnit.DANSK)
                {
                    // Danish language
                    if (!String.IsNullOrEmpty(error.DescriptionDanish) || !String.IsNullOrEmpty(error.FaultmitigationDanish))
                    {
                        faultDescription = error.DescriptionDanish;
                        faultMitigation = error.FaultmitigationDanish;
                    }
                    else
                    {
                        // English language
                        faultDescription = error.DescriptionEnglish;
                        faultMitigation = error.FaultmitigationEnglish;
                    }
                }
                else
                {
                    // English language
                    faultDescription = error.DescriptionEnglish;
                    faultMitigation = error.FaultmitigationEnglish;
                }
            }
            else
            {
                // An unknown fault code and a missing descriptions list give the same result: both
                // sections read the localized NotAvailable string.
                faultDescription = Resources.NotAvailable;
                faultMitigation = Resources.NotAvailable;
            }

            faultInformation.AppendLine(Language.Resources.Resources.FaultDescription);
            faultInformation.AppendLine(faultDescription);
            faultInformation.AppendLine(Environment.NewLine);
            faultInformation.AppendLine(Language.Resources.Resources.FaultMitigation);

            faultInformation.AppendLine(faultMitigation);
            WBMainWindowController.Instance.InvokeDialogMessage(notificationDescription, faultInformation.ToString());
        }

        private void ShowResetWarningsPrompt(object x)
        {
            // ResetWarnings is handed to the dialog as its callback; no reset is done in this
            // method itself.
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel(ButtonText.ResetWarnings, DialogMessage.ResetWarningsPrompt, ResetWarnings);
        }

        private void ShowServiceCompletePrompt(object x)
        {
            // Products with ServicePivotTable get a month-input dialog limited to 3–12 that calls
            // ResetServiceAndSetServiceDate with the entered text. Other products get a plain
            // confirmation that calls ResetService, which passes 0 months.
            if (_product.HasProductFeature(ProductFeatures.ServicePivotTable) == true)
            {
                WBMainWindowController.Instance.InvokeDialogMessageWithIntInput((ButtonText)x, DialogMessage.ServiceCompletePrompt, ResetServiceAndSetServiceDate, MinMonthsUntilNextService, MaxMonthsUntilNextService);
            }
            else
            {
                WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.ResetServiceCounterMessage, ResetService);
            }
        }

        private void ShowStrapChangedPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.StrapChangedPrompt, StrapChanged);
        }

        private void ShowTimingBeltChangedPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.TimingBeltChangedPrompt, TimingBeltChanged);
        }

        private void ShowBatteryChangedPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.BatteryChangedPrompt, BatteryChanged);
        }

        private void ShowDownloadErrorLogPrompt(object x)
        {
            WBMainWindowController.Instance.InvokeDialogMessageWithCancel((ButtonText)x, DialogMessage.DownloadErrorLogPrompt, DownloadErrorLog);
        }

        /// <summary>
        /// The month count arrives as text from the dialog and is parsed with short.Parse inside
        /// the task. Because the method is async void, an exception from the task is raised on the
        /// captured context instead of returning to any caller.
        /// </summary>
        private async void ResetServiceAndSetServiceDate(string months)
        {
            // The order is reset, then refresh the model so the widgets show the new counters,
            // then the success dialog, then telemetry; an exception in the reset skips every later
            // step.
            await Task.Run(() =>
            {
                short mon = short.Parse(months);
                _model.ResetService(mon);
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ServiceComplete, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service reset");
            });
        }

        private async void ResetService()
        {
            await Task.Run(() =>
            {
                // Zero months is what the path without the service pivot table passes to the
                // model's service reset.
                _model.ResetService(0);
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ServiceComplete, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service reset");
            });
        }

        private async void ResetWarnings()
        {
            await Task.Run(() =>
            {
                // Resets the legacy service counter instead of one of the ServiceCounters
                // maintenance counters.
                _model.ResetLegacyCounterService();
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.ResetWarnings, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service warnings reset");
            });
        }

        private async void StrapChanged()
        {
            await Task.Run(() =>
            {
                // The strap, belt and battery handlers differ only in which ServiceCounters value
                // is reset, the dialog title and the telemetry name.
                _model.ResetMaintenanceCounter(ServiceCounters.StrapChanged);
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.StrapChanged, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service strap changed");
            });
        }

        private async void TimingBeltChanged()
        {
            await Task.Run(() =>
            {
                _model.ResetMaintenanceCounter(ServiceCounters.BeltChanged);
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.TimingBeltChanged, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service belt changed");
            });
        }

        private async void BatteryChanged()
        {
            await Task.Run(() =>
            {
                _model.ResetMaintenanceCounter(ServiceCounters.BatteryChanged);
                _model.UpdateModel();

                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.BatteryChanged, DialogMessage.CompletedSuccessMessage);

                Telemetry.TrackEvent("Service battery change");
            });
        }

        private void ShowSetHoistIdPrompt()
        {
            int limit = MaxMonthsUntilNextService;
            WBMainWindowController.Instance.InvokeDialogMessageWithHoistIdInput("Set Hoist ID", DialogMessage.SetHoistIdPrompt.ToLocalString(), limit, SetHoistId);
        }

        /// <summary>
        /// Shows an in-progress flyout before the background task and a success flyout after it; if
        /// the task throws, the await rethrows and the success flyout never appears.
        /// </summary>
        private async void SetHoistId(string id)
        {
            // inform that it takes time to update hoist id
            NotificationFlyoutExtension.ShowNotificationFlyout($"Updating hoist id...");

            // start update task
            await Task.Run(() =>
            {
                _model.SetHoistId(id);
                _model.UpdateModel();

                Telemetry.TrackEvent("Setting hoist ID");
            });

            // inform that the update is done
            NotificationFlyoutExtension.ShowNotificationFlyout("Hoist id has been updated.", false, NotificationStatus.Success);
        }

        private async void DownloadErrorLog()
        {
            await Task.Run(async () =>
            {
                // The culture is switched so the list separator and the IETF tag in the file name
                // follow the app's chosen language. This runs inside Task.Run, so the switch
                // affects only that pool thread, and it is set back before the save dialog.
                CultureInfo originalCultureInfo = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = LocalizeDictionary.Instance.Culture;
                _delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                string columnLabels = string.Empty;
                //Show the downloading message
                await progressOverLayController.ShowLogProgressWindow(Language.Resources.Resources.DownloadingMessage);
                // A first line of the form sep=; tells Excel which delimiter the file uses,
                // whatever the reader's regional settings.
                string separatorHeader = $"sep={_delimiter}";
                foreach (var item in _errorLogCsvFields)
                {
                    columnLabels += String.Concat(item, _delimiter);
                }
                //Automatically gets separator from user language
                List<string> lines = new List<string>() { separatorHeader, columnLabels };
                bool cancelled = false;
                try
                {
                    // Entries are read lazily while the overlay is open; null entries and entries
                    // carrying InvalidLogId are skipped, and progress and cancellation flow
                    // through the overlay.
                    foreach (ErrorLogEntry errorLog in _model.GetAllErrorLogs(progressOverLayController.Handler, progressOverLayController.CancellationToken))
                    {
                        if (errorLog != null && errorLog.LogId != InvalidLogId)
                        {
                            lines.Add(errorLog.ToString(_delimiter));
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancel is pressed, do NOT save logs
                    cancelled = true;
                }
                catch (Exception e)
                {
                    // dispatch exception to ui-thread
                    // rethrow keeps full exception (if user prints it somewhere).
                    await progressOverLayController.CloseLogProgressWindow();
                    ExceptionDispatchInfo.Capture(e).Throw();
                    return;
                }
                // The overlay closes before the cancellation check, so it disappears whether or
                // not the user cancelled.
                await progressOverLayController.CloseLogProgressWindow();
                if (cancelled)
                {
                    return;
                }
                // The name is built from local time to the second plus the culture tag; with an
                // en-US culture it ends in _en-US, and the save dialog adds the .csv default
                // extension.
                string fileName = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";
                CultureInfo.CurrentCulture = originalCultureInfo;
                // A null serial number interpolates as empty, so the initial folder is then the
                // Error Logs base folder itself; Directory.CreateDirectory creates missing folders
                // and returns existing ones.
                ulong? serialNumber = _model.GetHoistProductInfo().HoistSerialNumber;
                // The dialog is created and shown through the application Dispatcher because this
                // code runs on a thread-pool thread and WPF dialogs must run on the UI thread.
                SaveFileDialog saveFileDialog = System.Windows.Application.Current.Dispatcher.Invoke(() => new SaveFileDialog()
                {
                    InitialDirectory = Directory.CreateDirectory($"{_logDirectory}\\{serialNumber}").FullName,
                    FileName = fileName,
                    DefaultExt = _csvExtension,
                    Filter = _csvFilter
                });
                // ShowDialog returns a nullable bool, so only an explicit true saves; closing or
                // cancelling the dialog discards the collected lines.
                if (System.Windows.Application.Current.Dispatcher.Invoke(() => saveFileDialog.ShowDialog()) == true)
                {
                    string savedFilePath = saveFileDialog.FileName;
                    // WriteAllLines replaces any existing file at that path; Explorer then opens
                    // with the saved file selected.
                    File.WriteAllLines(savedFilePath, lines);
                    Process.Start("explorer.exe", $"/select,\"{savedFilePath}\"");
                    Telemetry.TrackEvent("Downloaded Error log");
                }
            });
        }
        #endregion Private Methods

        # region Public Methods

        /// <summary>
        /// Runs only with the settings feature, refreshing data, then the product photo, then the
        /// features; errors are handled the same way as in HandleButtonCommand.
        /// </summary>
        private void UpdateModel()
        {
            if (_product.HasSettingsFeature())
            {
                try
                {
                    _model.UpdateModel();

                    _model.AddProductPhoto();

                    _model.AddProductFeatures();

                }
                catch (NoResponseException ex)
                {
                    CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
                }
                catch (Exception ex)
                {
                    string warningMessage = "An error occoured while reading data";
                    GMLog.Error(warningMessage, ex);
                    WBMainWindowController.Instance.InvokeDialogMessage(warningMessage, ex.Message);
                }
            }
        }

        /// <summary>
        /// Waits for firmware resources first. On Finished it updates the commands, replaces the
        /// model and decides whether the Service menu is shown; any other status hides it.
        /// </summary>
        public async void Handle(ProductIdentificationSicEventArgs message)
        {

            await this.FirmwareRessourcesLoaded.Task;

            if (message.Status == IdentificationStatus.Finished)
            {
                UpdatePrimaryCommands();
                // A new model is built for each finished identification, replacing the one created
                // in the constructor.
                _model = new Model.ServiceModel(this);

                //Check if product is configured, lockdown/unlocked.
                if (_product.IsHoistProtocolTooOld() == false
                    && _product.HasSettingsFeature()
                    && _product.IsConfigured()
                    && !CoreManager.Instance.AnyFirmwareUpdatesPending())
                {
                    WBMainWindowController.Instance.SetMenuVisibility(Menu.Service, true);
                    _model.CreateWidgets();
                    CardsView = _model.GetWidgets();
                    // Under the Service Assistant profile the strap, belt and battery buttons are
                    // disabled; every other widget button keeps its state.
                    if (ProfileExtensions.GetProfile() == Profile.ServiceAssistant)
                    {
                        foreach (Widget card in CardsView)
                        {
                            foreach (DataFieldModel field in card.UIFields)
                            {
                                if (field.Button != null)
                                {
                                    if (field.Button.Text == ButtonText.StrapChanged ||
                                        field.Button.Text == ButtonText.TimingBeltChanged ||
                                        field.Button.Text == ButtonText.BatteryChanged)
                                    {
                                        field.Button.ShouldBeEnabled = false;
                                    }
                                }
                            }
                        }
                    }

                    // Data is read only after the widgets exist and their buttons are adjusted, so
                    // the refresh fills the cards now shown.
                    UpdateModel();
                }
                else
                {
                    WBMainWindowController.Instance.SetMenuVisibility(Menu.Service, false);
                }
                //Do this regardless of anything else, so portal updates.
                CoreManager.Instance.NotifyModelUpdated(GetType());
            }
            else
            {
                WBMainWindowController.Instance.SetMenuVisibility(Menu.Service, false);
            }
        }

        /// <summary>
        /// Runs through the Dispatcher because PrimaryCommands is bound to the UI and this is
        /// called from the async event handler. The Contains checks keep the download button from
        /// being added twice or removed when absent, and Insert(0) keeps it first.
        /// </summary>
        private void UpdatePrimaryCommands()
        {
            if (_product.LiftGeneration != LiftGeneration.Gen3)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (!this.PrimaryCommands.Contains(_downloadErrorLogButtonModel))
                    {
                        this.PrimaryCommands.Insert(0, _downloadErrorLogButtonModel);
                    }
                }));
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.PrimaryCommands.Contains(_downloadErrorLogButtonModel))
                    {
                        this.PrimaryCommands.Remove(_downloadErrorLogButtonModel);
                    }
                }));
            }
        }

        /// <summary>
        /// A finished error-descriptions update builds a fresh file manager, so later help dialogs
        /// use that instance. A finished firmware update releases waiting identification handlers,
        /// and TrySetResult makes repeat events harmless.
        /// </summary>
        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.ErrorDescriptionsUpdateFinished)
            {
                this._errorDescriptionsFileManager = new ErrorDescriptionsFileManager();
                return;
            }
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
            {
                this.FirmwareRessourcesLoaded.TrySetResult(true);
            }
        }

        /// <summary>
        /// The menu entry's label is the upper-cased Header, and both its tag and its target page
        /// come from this controller's own type.
        /// </summary>
        HamburgerMenuGlyphItem IController.GetGlyphItem()
        {
            var tmp = new HamburgerMenuGlyphItem()
            {
                Glyph = "\uE90F",
                Label = Header.ToString().ToUpper(),
                Tag = GetType().Name,
                TargetPageType = GetType(),
            };
            return tmp;
        }
        public void StopPolling()
        {
        }
        public void StartPolling()
        {
        }
        public void Update()
        {
        }

        #endregion Public Methods

        #region Public Properties
        /// <summary>
        /// This header gives the menu label built in GetGlyphItem.
        /// </summary>
        public ViewHeader Header => ViewHeader.ServiceHeader;
        #endregion Public Properties
    }
}
