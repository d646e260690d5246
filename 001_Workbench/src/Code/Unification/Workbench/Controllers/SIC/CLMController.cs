/*
 * Runs the hoist's child lift module page: it builds the two toolbar buttons and the widget cards,
 * and it listens for product identification events. When identification finishes, the handler
 * rebuilds the cards, sets or clears the wireless icon on the Hoist Time card, and calls
 * PopulateModel. Any other status clears the model. Each button press passes through
 * HandleButtonCommand, which checks the connection, HoistHasCLM, module availability and
 * configuration. It then sends a confirmation dialog through the event aggregator, and the action
 * attached to that dialog does the device work on a background task. HoistHasCLM is set only in
 * PopulateModel, so every button does nothing until identification has finished at least once with
 * a child lift module present.
 */
using Valtabex.Core;
using Valtabex.Core.ClmLogHandler;
using Valtabex.Core.Enums;
using Valtabex.Core.Hoists.Model;
using Valtabex.Core.Model;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using Workbench.Views.SIC;
using WPFLocalizeExtension.Engine;
using Page = MahApps.Metro.Controls.HamburgerMenuGlyphItem;


namespace Workbench.Controllers.SIC
{
    public class CLMController : BindableBase, IController, IListener<ProductIdentificationEventArgs>
    {
        private const string _delimiterEU = ";";
        private const string _delimiterUS = ",";
        private const string _clmCsvExtension = ".csv";
        private const string _clmCsvFilter = "Excel spreadsheets (.csv)|*.csv";

        private CLMModel _model;
        private UserControl _view;
        private ObservableCollection<Widget> _cardsView;

        public UserControl View { get { return _view; } set { SetProperty(ref _view, value); } }

        public ObservableCollection<Widget> CardsView { get { return _cardsView; } set { SetProperty(ref _cardsView, value); } }

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        public bool HoistHasCLM { get; set; }

        public ICommand ButtonCommand { get; internal set; }

        public RelayCommand<object> RefreshCommand { get; }


        /// <summary>
        /// Root folder for saved logs. DownloadCLMLog adds a subfolder named after the product
        /// serial number and creates it if it is missing.
        /// </summary>
        private string _logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/Valtabex/Logs/CLM Logs";
        /// <summary>
        /// Set on each download to the list separator of the localization culture, then used for
        /// the "sep=" line, the header and every row.
        /// </summary>
        private string _delimiter = string.Empty;

        /// <summary>
        /// Column headings in output order. Each one is followed by the delimiter, so the header
        /// row ends with a trailing separator, e.g. "Date;Time;Duration [s];Weight [kg];Height
        /// [cm];" when the separator is ";".
        /// </summary>
        private readonly string[] _clmCsvFields = new[]
        {
            "Date",
            "Time",
            "Duration [s]",
            "Weight [kg]",
            "Height [cm]",
        };

        public CLMController()
        {
            // Both primary buttons share this one command. HandleButtonCommand casts the parameter
            // to ButtonText to pick the action.
            ButtonCommand = new RelayCommand<object>(x =>
            {
                HandleButtonCommand(x);
            });

            PrimaryCommands = new ObservableCollection<ButtonModel>
            {
                new ButtonModel { Text = ButtonText.DownloadClmLog, IconResource = "DownloadFile", Command = ButtonCommand, Tooltip = TooltipText.DownloadClmLogTooltip},
                new ButtonModel { Text = ButtonText.ClearClmLog, IconResource = "ClearCLM", Command = ButtonCommand, Tooltip = TooltipText.ClearClmLogTooltip },
            };
            // The model is built with this controller and must exist before it is registered as a
            // listener and asked for its widgets.
            _model = new CLMModel(this);

            WBMainWindowController.Instance.EventAggregator.AddListener(_model);
            CardsView = new ObservableCollection<Widget>();
            CardsView = _model.GetWidgets();
            // The view is created last because it receives the controller, whose properties are
            // already set by this point.
            View = new CLMView(this);
        }

        private void HandleButtonCommand(object x)
        {
            // Returns without any dialog when no hoist is connected or HoistHasCLM is still false.
            if (!CoreManager.Instance.IsDeviceConnectedToHoist() || !HoistHasCLM)
            {
                return;
            }
            // The switch runs only when the module is available and the product is configured.
            // Otherwise a single message explains the failure: the ServiceAssistant profile always
            // sees the hardware fault message, and for other profiles a missing module is reported
            // before a missing configuration.
            if (CoreManager.Instance.IsModuleAvailable(ModuleType.CLM) && CoreManager.Instance.IsProductConfigured())
            {
                switch ((ButtonText)x)
                {
                    // Refresh is accepted but does nothing in this controller.
                    case ButtonText.Refresh:
                        break;
                    case ButtonText.UpdateTime:
                        ShowUpdateTimePrompt(x);
                        break;
                    case ButtonText.SetHoistId:
                        ShowSetHoistIdPrompt(x);
                        break;
                    case ButtonText.ResetStatistics:
                        ShowResetStatisticsPrompt(x);
                        break;
                    case ButtonText.DownloadClmLog:
                        ShowDownloadCLMLogPrompt(x);
                        break;
                    case ButtonText.ClearClmLog:
                        ShowClearCLMLogPrompt(x);
                        break;
                }
            }
            else if (ProfileExtensions.GetProfile() == Profile.ServiceAssistant)
            {
                InvokeDialogEvent((ButtonText)x, DialogMessage.HardwareFaultDetectedMessage, DialogType.Message);
            }
            else if (!CoreManager.Instance.IsModuleAvailable(ModuleType.CLM))
            {
                InvokeDialogEvent((ButtonText)x, DialogMessage.CommunicationModuleNotRespondingMessage, DialogType.Message);
            }
            else if (!CoreManager.Instance.IsProductConfigured())
            {
                InvokeDialogEvent((ButtonText)x, DialogMessage.ProductNotConfiguredMessage, DialogType.Message);
            }
        }

        private void ShowUpdateTimePrompt(object x)
        {
            InvokeDialogEvent((ButtonText)x, DialogMessage.UpdateTimePrompt, DialogType.MessageCancel, UpdateTime);
        }

        private void ShowSetHoistIdPrompt(object x)
        {
            // Passed to the input dialog as its character limit for the entered ID.
            const int maxAllowedCharacters = 12;
            if (CoreManager.Instance.IsModuleAvailable(ModuleType.CLM))
            {
                // Uses the string overload so the character limit can be sent. The dialog hands
                // the entered text to SetHoistId.
                InvokeDialogEvent("Set Hoist ID", DialogMessage.SetHoistIdPrompt.ToLocalString(), maxAllowedCharacters, DialogType.HoistIdInput, SetHoistId);
            }
            else
            {
                InvokeDialogEvent((ButtonText)x, DialogMessage.CommunicationModuleNotRespondingMessage, DialogType.Message);
            }
        }

        private void ShowResetStatisticsPrompt(object x)
        {
            InvokeDialogEvent((ButtonText)x, DialogMessage.ResetStatisticsPrompt, DialogType.MessageCancel, ResetStatistics);
        }

        private void ShowDownloadCLMLogPrompt(object x)
        {
            InvokeDialogEvent((ButtonText)x, DialogMessage.DownloadClmLogPrompt, DialogType.MessageCancel, DownloadCLMLog);
        }

        private void ShowClearCLMLogPrompt(object x)
        {
            InvokeDialogEvent((ButtonText)x, DialogMessage.ClearClmLogPrompt, DialogType.MessageCancel, ClearCLMLog);
        }

        private void PopulateModel()
        {
            // SingleOrDefault throws if more than one device of this type is present and yields
            // null when there are none.
            HoistHasCLM = CoreManager.Instance.Product.Devices.SingleOrDefault(item => item.Type == DeviceType.ChildLiftModule) != null;
            if (HoistHasCLM)
            {
                // Enables the ServiceTechnician menu state only while a child lift module exists,
                // and disables it otherwise.
                WBMainWindowController.Instance.SetMenuState(Profile.ServiceTechnician, true);
                _model.AddProductPhoto(CoreManager.Instance.Product.Type);
                _model.AddProductFeatures(CoreManager.Instance.Product.Devices);
                // These calls are made only when the module exists, and their return values are
                // not used here.
                CoreManager.Instance.GetProductTimeStamp();
                CoreManager.Instance.GetHoistId();
                CoreManager.Instance.GetStatisticsResetDate();
                CoreManager.Instance.GetStatisticsLiftHistory();
                CoreManager.Instance.GetNumberOfWeighings();
                CoreManager.Instance.GetWeekStatistics();
            }
            else
            {
                WBMainWindowController.Instance.SetMenuState(Profile.ServiceTechnician, false);
            }
            // Called in both branches, with this controller's type.
            CoreManager.Instance.NotifyAllPropertiesAdded(GetType());
        }

        private void ClearModel()
        {
            // Runs on every identification status other than Finished.
            _model.ClearProductPhoto();
            _model.ClearProductFeatures();
            _model.ClearProperties();
        }

        private async void UpdateTime()
        {
            // The progress dialog is shown first. The success message follows once the background
            // write returns, with no check of its result here.
            InvokeDialogEvent(ButtonText.UpdateTime, DialogMessage.UpdatingTime, DialogType.ShowProgress);
            await Task.Run(() =>
            {
                CoreManager.Instance.SetProductTimeStamp();
            });
            InvokeDialogEvent(ButtonText.UpdateTime, DialogMessage.CompletedSuccessMessage, DialogType.Message);
            Workbench.Core.Telemetry.TrackEvent("Updated CLM time");
        }

        private async void SetHoistId(string id)
        {
            // Returns when no hoist is connected, so the button search below is skipped.
            if (!CoreManager.Instance.IsDeviceConnectedToHoist()) { return; }
            ButtonModel setHoistIdButton = null;
            // Finds the Set Hoist ID button on the General Info card by comparing localized
            // titles. If several fields match, the last one wins.
            foreach (Widget widget in CardsView)
            {
                if (widget.Title.ToLocalString() == WidgetTitle.GeneralInfo.ToLocalString())
                {
                    foreach (DataFieldModel dataModel in widget.UIFields)
                    {
                        if (dataModel.Button != null && dataModel.Button.Text == ButtonText.SetHoistId)
                        {
                            setHoistIdButton = dataModel.Button;
                        }
                    }
                }
            }

            // Disabled while the write runs so it cannot be started twice, and re-enabled after
            // the notification at the end.
            setHoistIdButton.ShouldBeEnabled = false;
            "Updating hoist id...".ShowNotificationFlyout(true, NotificationStatus.Default, default(ButtonText));

            await Task.Run(() =>
            {
                CoreManager.Instance.SetHoistId(id);
                Workbench.Core.Telemetry.TrackEvent("Setting hoist ID");
            });

            "Hoist id has been updated.".ShowNotificationFlyout(false, NotificationStatus.Success, default(ButtonText));
            setHoistIdButton.ShouldBeEnabled = true;
        }

        private async void ResetStatistics()
        {
            InvokeDialogEvent(ButtonText.ResetStatistics, DialogMessage.ResettingStatisticsMessage, DialogType.ShowProgress);
            // Reset and UpdateProduct(false) run in the same task, so the product update always
            // follows the reset.
            await Task.Run(() =>
            {
                CoreManager.Instance.ResetStatistics();
                CoreManager.Instance.UpdateProduct(false);
            });
            InvokeDialogEvent(ButtonText.ResetStatistics, DialogMessage.CompletedSuccessMessage, DialogType.Message);
            Workbench.Core.Telemetry.TrackEvent("CLM Statistics reset");
        }

        private async void DownloadCLMLog()
        {
            // The whole download runs off the UI thread. The save dialog is therefore created and
            // shown through Dispatcher.Invoke, since WPF UI objects belong to the UI thread.
            await Task.Run(() =>
            {
                // The current culture is saved and then swapped for the localization culture. This
                // lets the separator and file-name tag follow the chosen language, and the culture
                // is restored before the dialog opens.
                CultureInfo current = CultureInfo.CurrentCulture;
                InvokeDialogEvent(ButtonText.DownloadClmLog, DialogMessage.DownloadingMessage, DialogType.ShowProgress);

                CultureInfo.CurrentCulture = LocalizeDictionary.Instance.Culture;
                // For a culture whose list separator is ";", this gives the first line "sep=;",
                // which Excel reads as the delimiter to use.
                _delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                // The second line of the file holds the module's hoist ID property.
                string id = $"Hoist ID: {CoreManager.Instance.Product.GetDevice(DeviceType.ChildLiftModule).GetProperty(PropertyType.CHILDLIFTMODULE_HOISTID).Value}";

                string header = string.Empty;
                string sep = $"sep={_delimiter}";
                foreach (var field in _clmCsvFields)
                {
                    header += field + _delimiter;
                }

                // Order of the file: separator hint, hoist ID, header, then one line per log item.
                // Null items are skipped.
                var CSVFileData = new List<string> { sep, id, header };
                foreach (ClmLogItem clmLogItem in CoreManager.Instance.GetCLMLogs())
                {
                    if (clmLogItem != null)
                    {
                        CSVFileData.Add(clmLogItem.ToString(_delimiter));
                    }
                }
                // Default file name: "Log_" followed by the local time in yyyy-MM-dd_HH-mm-ss form
                // and the IETF tag of the localization culture. It is built before the culture is
                // restored so the tag reflects that culture.
                string downloadTime = $"Log_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}_{CultureInfo.CurrentCulture.IetfLanguageTag}";
                CultureInfo.CurrentCulture = current;

                // Directory.CreateDirectory returns the existing folder or creates it, so
                // InitialDirectory always points to a real path.
                var saveFileDialog = System.Windows.Application.Current.Dispatcher.Invoke(() => new SaveFileDialog
                {
                    InitialDirectory = Directory.CreateDirectory($"{_logDirectory + "\\" + CoreManager.Instance.Product.GetProperty(PropertyType.PRODUCT_SERIAL_NUMBER).Value}").FullName,
                    FileName = downloadTime,
                    DefaultExt = _clmCsvExtension,
                    Filter = _clmCsvFilter
                });

                // Stays null when log retrieval was cancelled. In that case no dialog opens and
                // nothing is written, but the progress dialog is still closed.
                bool? hasClickedOk = null;
                if (CoreManager.Instance.wasGetCLMLogsCancelled == false)
                {
                    hasClickedOk = System.Windows.Application.Current.Dispatcher.Invoke(() => saveFileDialog.ShowDialog());
                }
                InvokeDialogEvent(ButtonText.DownloadClmLog, DialogMessage.CompletedSuccessMessage, DialogType.CloseProgress);
                if (hasClickedOk == true)
                {
                    // The path the user picked replaces the default name. WriteAllLines creates or
                    // overwrites the file, and Explorer then opens with the file selected.
                    downloadTime = saveFileDialog.FileName;
                    File.WriteAllLines(downloadTime, CSVFileData);
                    Process.Start("explorer.exe", $"/select,\"{downloadTime}\"");
                    InvokeDialogEvent(ButtonText.DownloadClmLog, DialogMessage.CompletedSuccessMessage, DialogType.Message);
                    Workbench.Core.Telemetry.TrackEvent("Downloaded CLM log");
                }
            });
        }

        private async void ClearCLMLog()
        {
            // The progress dialog, the clear and the success message all run inside the background
            // task, in that order.
            await Task.Run(() =>
            {
                InvokeDialogEvent(ButtonText.ClearClmLog, DialogMessage.ClearingClmLogMessage, DialogType.ShowProgress);
                CoreManager.Instance.ClearCLMLogs();
                InvokeDialogEvent(ButtonText.ClearClmLog, DialogMessage.CompletedSuccessMessage, DialogType.Message);
                Workbench.Core.Telemetry.TrackEvent("Cleared CLM log");
            });
        }

        public void Handle(ProductIdentificationEventArgs message)
        {
            // ConnectModuleMaster marks "no slider wireless module found". The loop replaces it
            // with SliderWirelessModule if any device has that type.
            DeviceType wirelessType = DeviceType.ConnectModuleMaster;
            string wifiIconString = @"pack://application:,,,/Resources/Icons/WidgetIcons/";
            if (message.Status == IdentificationStatus.Finished)
            {
                CardsView = _model.GetWidgets();

                for (int i = 0; i < CoreManager.Instance.Product.Devices.Count; i++)
                {
                    if (CoreManager.Instance.Product.Devices[i].Type == DeviceType.SliderWirelessModule)
                    {
                        wirelessType = CoreManager.Instance.Product.Devices[i].Type;
                    }
                }
                // With a slider wireless module, the Hoist Time card gets the Wifi icon. Otherwise
                // its icon is reset to default so an earlier icon does not remain.
                if (wirelessType != DeviceType.ConnectModuleMaster)
                {
                    foreach (Widget widget in CardsView)
                    {
                        if ((WidgetTitle)widget.Title == WidgetTitle.HoistTime)
                        {
                            widget.RightSideTitleIcon = new IconModel
                            {
                                IconResource = wifiIconString + "Wifi.png",
                                Tooltip = IconTooltipText.WifiIconTooltip
                            };
                        }
                    }
                }
                else
                {
                    foreach (Widget widget in CardsView)
                    {
                        if ((WidgetTitle)widget.Title == WidgetTitle.HoistTime)
                        {
                            widget.RightSideTitleIcon = default;
                        }
                    }
                }
                // Runs after the cards are rebuilt, so HoistHasCLM and the card data match the
                // newly identified product.
                PopulateModel();
            }
            else
            {
                ClearModel();
            }
        }

        /// <summary>
        /// Wraps the enum title and message, and an optional action, into a dialog event sent
        /// through the main window's aggregator. The dialog side decides when the action runs.
        /// </summary>
        private void InvokeDialogEvent(ButtonText title, DialogMessage message, DialogType type, Action command = null, Action<string> commandWithInput = null)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(new DialogEventArgs(title, message, type, command, commandWithInput));
        }

        /// <summary>
        /// String-based variant that also carries a character limit, used for text input dialogs.
        /// </summary>
        private void InvokeDialogEvent(string title, string message, int maxCharCount, DialogType type, Action<string> commandWithInput = null)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(new DialogEventArgs(title, message, maxCharCount, type, commandWithInput));
        }

        /// <summary>
        /// Builds the hamburger menu entry. The label is the upper-cased header, and the tag and
        /// target type are this controller's type, used for navigation.
        /// </summary>
        Page IController.GetGlyphItem()
        {
            Page page = new Page() { Glyph = "\xE787" };
            page.Label = Header.ToString().ToUpper();
            page.Tag = GetType().Name;
            page.TargetPageType = GetType();
            return page;
        }

        public ViewHeader Header { get { return ViewHeader.ClmHeader; } }

    }
}
