/*
 * Lets a technician configure an unconfigured hoist, write and read its settings, bring its
 * firmware up to date and start the scale calibration. Each button except Update firmware runs
 * through RunAsync, which does nothing while there is no product or the program is already talking
 * to the hoist. RunAsync sends a lost hoist to CoreManager's no-connection handling and shows any
 * other error in a dialog. Configure and Upload load a parameter file into the shared
 * SettingsFileHandler, and WriteSettingsAsync writes whatever was loaded last, then connects
 * again. Identification events wait until the firmware resources have loaded, then fill the model
 * and show or hide the tab.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Message.Exceptions;
using Valtabex.SettingsManager.FileModel;
using Workbench.Commands;
using Workbench.Controllers.SIC;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using Workbench.Views.Dialogs;
using Workbench.Views.Dialogs.HoistIdInputDialog;
using Workbench.Views.Dialogs.IntegerNumberInputDialog;
using Workbench.Views.FirmwareUpdate;

namespace Workbench.Controllers
{
    /// <summary>
    /// The hoist updates / configure tab (menu index 3): configures an unconfigured hoist from the parameter file its
    /// product number picks (Gen3 .par or the MPC settings of mpc.dat, with the reduced-speed option), writes and reads a
    /// settings file, brings the firmware up to the local repository, and starts the scale calibration.
    /// WBMainWindowController shows it when the hoist's protocol is too old, updates are pending or it is not configured.
    /// </summary>
    public class HoistUpdatesController : BindableBase, IController, IListener<ProductIdentificationSicEventArgs>, IListener<ResourceUpdatesAvailableEventArgs>
    {
        /// <summary>
        /// The first entry shows .par and .json files together, the second shows all files; both
        /// the open and the save dialog use this filter.
        /// </summary>
        private const string SettingsFileFilter = "Settings files (*.par;*.json)|*.par;*.json|All files (*.*)|*.*";

        /// <summary>
        /// One handler lives as long as the controller: the load calls fill it and
        /// WriteSettingsAsync reads Gen3SettingFile or MpcSettingFile from it, so the most recent
        /// load decides what is written.
        /// </summary>
        private readonly SettingsFileHandler _settingsFileHandler = new SettingsFileHandler();
        /// <summary>
        /// Completed by the first firmware-finished resource update and never reset, so
        /// identifications that arrive later go straight through.
        /// </summary>
        private readonly TaskCompletionSource<bool> _firmwareResourcesLoaded = new TaskCompletionSource<bool>();
        /// <summary>
        /// Read from CoreManager on every access, so it is null once the hoist is gone and no
        /// method keeps an old product.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;

        public HoistUpdatesController()
        {
            Model = new HoistUpdatesModel();
            // The buttons that talk to the hoist go through RunAsync; Update firmware does its own
            // busy check instead.
            ConfigureHoistCommand = new RelayCommand<object>(async x => await RunAsync(ConfigureHoistAsync));
            UploadSettingsCommand = new RelayCommand<object>(async x => await RunAsync(UploadSettingsAsync));
            DownloadSettingsCommand = new RelayCommand<object>(async x => await RunAsync(DownloadSettingsAsync));
            UpdateFirmwareCommand = new RelayCommand<object>(x => UpdateFirmware());
            CalibrateScaleCommand = new RelayCommand<object>(async x => await RunAsync(CalibrateScaleAsync));
            // The view is built last because it binds to the model and commands created above.
            View = new HoistUpdatesView(this);
        }

        public HoistUpdatesModel Model { get; }
        public UserControl View { get; }
        public ViewHeader Header => ViewHeader.HoistUpdatesHeader;

        public ICommand ConfigureHoistCommand { get; }
        public ICommand UploadSettingsCommand { get; }
        public ICommand DownloadSettingsCommand { get; }
        public ICommand UpdateFirmwareCommand { get; }
        public ICommand CalibrateScaleCommand { get; }

        /// <summary>
        /// The MahApps dialogs need a MetroWindow; the cast throws InvalidCastException if the main
        /// window is any other type.
        /// </summary>
        private static MetroWindow Window => (MetroWindow)Application.Current.MainWindow;

        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            return new HamburgerMenuGlyphItem
            {
                Glyph = "\uE895",
                Label = Header.ToString().ToUpper(),
                Tag = GetType().Name,
                TargetPageType = GetType()
            };
        }

        /// <summary>
        /// The tab polls nothing and needs no refresh, so these three IController members do
        /// nothing.
        /// </summary>
        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// async void, so every exception is caught here; one that escaped would reach the
        /// dispatcher's unhandled-exception handler instead.
        /// </summary>
        public async void Handle(ProductIdentificationSicEventArgs message)
        {
            await _firmwareResourcesLoaded.Task;

            try
            {
                // Only a finished identification with a product fills the model; any other status
                // clears it and hides the tab.
                if (message.Status == IdentificationStatus.Finished && _product != null)
                {
                    Model.UpdateModel(_product, new FirmwareFileManager());
                    WBMainWindowController.Instance.SetMenuVisibility(Workbench.Enums.Menu.HoistUpdates, true);
                    CoreManager.Instance.NotifyModelUpdated(GetType());
                }
                else
                {
                    Model.ClearValues();
                    WBMainWindowController.Instance.SetMenuVisibility(Workbench.Enums.Menu.HoistUpdates, false);
                }
            }
            catch (NoResponseException ex)
            {
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch (Exception ex)
            {
                GMLog.Error("Updating the hoist updates tab failed", ex);
                // After a general error the model update is still reported, as after success; only
                // a lost hoist goes to the no-connection handling instead.
                CoreManager.Instance.NotifyModelUpdated(GetType());
            }
        }

        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
            {
                _firmwareResourcesLoaded.TrySetResult(true);
            }
            else if (message.ResourceUpdateStatus == ResourceUpdateStatus.SettingsUpdateFinished || message.ResourceUpdateStatus == ResourceUpdateStatus.MpcSettingsUpdateFinished)
            {
                // New settings resources make the handler drop its setting managers, so the next
                // load reads the new files.
                _settingsFileHandler.ResetSettingManagers();
            }
        }

        /// <summary>Runs a button's action unless the program is talking to the hoist; a lost hoist or an error is reported.</summary>
        private async Task RunAsync(Func<Task> action)
        {
            var main = WBMainWindowController.Instance;
            // A click during hoist communication is ignored without a message.
            if (_product == null || main.IsCommunicatingWithHoist)
            {
                return;
            }

            try
            {
                await action();
            }
            catch (NoResponseException ex)
            {
                // The action may have left the progress dialog open, so it is closed before the
                // error is reported.
                main.CloseDialogMessageWithProgress();
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch (Exception ex)
            {
                GMLog.Error("A hoist update action failed", ex);
                Telemetry.TrackException(ex);
                main.CloseDialogMessageWithProgress();
                // Clears the flag that WriteSettingsAsync sets, so the buttons work again after a
                // failed write.
                main.IsCommunicatingWithHoist = false;
                main.InvokeDialogMessage(TextLabel.Updates.ToLocalString(), ex.Message);
            }
        }

        /// <summary>An unconfigured hoist: its product number and serial number pick the parameter file, whose hoist type is confirmed.</summary>
        private async Task ConfigureHoistAsync()
        {
            var info = await AskConfigureHoistInfoAsync();
            if (info == null)
            {
                return;
            }

            // The product number and serial number pick the file, for example product 123456 and
            // serial 42 are passed as "123456" and "42".
            _settingsFileHandler.LoadSettingFile(info.ProductNumber.ToString(), info.SerialNumber.ToString());
            if (!_settingsFileHandler.SettingFileExists())
            {
                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.Update, DialogMessage.ProductNotConfiguredMessage);
                return;
            }

            GMLog.Info(info.ToString());
            // Nothing is written unless the technician confirms a hoist type that matches the
            // file.
            if (await ConfirmHoistTypeAsync())
            {
                await WriteSettingsAsync(info);
            }
        }

        /// <summary>Writes a settings file chosen on disk (a Gen3 .par, or MPC settings as Download settings saves them).</summary>
        private async Task UploadSettingsAsync()
        {
            var dialog = new OpenFileDialog { Filter = SettingsFileFilter };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            _settingsFileHandler.LoadSettingFileFromFile(dialog.FileName);
            var gen3File = _settingsFileHandler.Gen3SettingFile;
            // Gen3 files must belong to the connected hoist's SW label when the product has
            // ISettingsThirdGen; MPC files (no Gen3 file) skip this check.
            if (!_settingsFileHandler.SettingFileExists()
                || (gen3File != null && _product.HasFeature<ISettingsThirdGen>() && !gen3File.SerialNumberMatches(_product.GetFeature<ISettingsThirdGen>().GetSwLabel())))
            {
                WBMainWindowController.Instance.InvokeDialogMessage(ButtonText.Update, DialogMessage.ProductNotConfiguredMessage);
                return;
            }

            var answer = await DialogManager.ShowMessageAsync(Window, TooltipText.UploadSettingsTooltip.ToLocalString(), Path.GetFileName(dialog.FileName), MessageDialogStyle.AffirmativeAndNegative);
            if (answer == MessageDialogResult.Affirmative)
            {
                // No configure info: no product info is written, and the MPC write gets false for
                // its configure flag.
                await WriteSettingsAsync(null);
            }
        }

        /// <summary>Reads the MPC settings of the hoist into a file that Upload settings writes back.</summary>
        private async Task DownloadSettingsAsync()
        {
            // Only MPC hoists can be read into a file.
            if (!_product.HasFeature<ISettingsMpc>())
            {
                WBMainWindowController.Instance.InvokeDialogMessage(TooltipText.DownloadSettingsTooltip.ToLocalString(), TextLabel.NotAvailable.ToLocalString());
                return;
            }

            // The suggested name joins the model's numbers, for example "123456_42.json".
            var dialog = new SaveFileDialog { Filter = SettingsFileFilter, DefaultExt = ".json", FileName = $"{Model.ProductNumber}_{Model.SerialNumber}.json" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            var main = WBMainWindowController.Instance;
            main.InvokeDialogMessageWithProgress(TooltipText.DownloadSettingsTooltip.ToLocalString(), Workbench.Language.Resources.Resources.DownloadingMessage);
            var defaultSetting = _settingsFileHandler.GetMpcSettingsFileManager().GetDefaultSetting();
            // Read on a worker thread so the window keeps responding while the progress dialog
            // shows.
            var hoist = await Task.Run(() => _product.GetAllSettings(defaultSetting));
            File.WriteAllText(dialog.FileName, JsonSerializer.Serialize(hoist));
            main.CloseDialogMessageWithProgress();
        }

        /// <summary>Brings the modules up to the firmware of the local repository (CoreManager shows the progress and identifies again).</summary>
        private void UpdateFirmware()
        {
            if (_product == null || WBMainWindowController.Instance.IsCommunicatingWithHoist)
            {
                return;
            }

            // With nothing pending the hoist is not contacted and success is reported.
            if (!CoreManager.Instance.AnyFirmwareUpdatesPending())
            {
                WBMainWindowController.Instance.InvokeDialogMessage(TooltipText.UpdateFirmwareTooltip.ToLocalString(), DialogMessage.CompletedSuccessMessage.ToLocalString());
                return;
            }

            // Not awaited, so the button returns at once.
            CoreManager.Instance.UploadFirmwareBulkAsync(new FirmwareFileManager());
        }

        private async Task CalibrateScaleAsync()
        {
            if (!_product.HasFeature<IScale>())
            {
                return;
            }

            WBMainWindowController.Instance.StopAllControllerTasks();
            await new ClassIIIScaleCalibrationController(Window).ExecuteCalibrationDialogSequence();
        }

        private async Task<ConfigureHoistInfo> AskConfigureHoistInfoAsync()
        {
            var title = TooltipText.ConfigureHoistTooltip.ToLocalString();
            // Only whole numbers from 1 to 999999 are accepted as the product number.
            var productNumberDialog = new IntegerNumberInputDialog(title, TextLabel.ProductNumber.ToLocalString(), 1, 999999, "");
            await DialogManager.ShowMetroDialogAsync(Window, productNumberDialog);
            var productNumber = await productNumberDialog.WaitForButtonPressAsync();
            await DialogManager.HideMetroDialogAsync(Window, productNumberDialog);
            if (productNumberDialog.WasCancelled)
            {
                return null;
            }

            var serialNumberDialog = new HoistIdInputDialog(title: title, message: TextLabel.SerialNumber.ToLocalString(), maxCharCount: 10);
            await DialogManager.ShowMetroDialogAsync(Window, serialNumberDialog);
            var serialNumberText = await serialNumberDialog.WaitForButtonPressAsync();
            await DialogManager.HideMetroDialogAsync(Window, serialNumberDialog);
            // A cancelled dialog, an empty or non-numeric entry, or zero ends the configuration;
            // "00042" is read as 42.
            if (!ulong.TryParse(serialNumberText, out var serialNumber) || serialNumber == 0)
            {
                return null;
            }

            // The cast keeps the value, since the dialog limits it to 999999.
            return new ConfigureHoistInfo { ProductNumber = (uint)productNumber, SerialNumber = serialNumber };
        }

        /// <summary>The technician types the hoist's label (type, SWL, motors/straps, lift type); it must match the parameter file.</summary>
        private async Task<bool> ConfirmHoistTypeAsync()
        {
            // The expected label comes from the loaded file; the lift type is padded to five
            // digits, so 12 becomes "00012".
            var file = new HoistTypeNomenclature
            {
                HoistTypeParam = _settingsFileHandler.GetProductType().GetCustomAttributeDescription(),
                SWLParam = _settingsFileHandler.GetSwl(),
                MotorStrapsParam = _settingsFileHandler.GetMsParams(),
                LiftTypeParam = _settingsFileHandler.GetLiftTypeParams().ToString().PadLeft(5, '0')
            };
            var answer = new TaskCompletionSource<bool>();
            // Either button completes the answer; TrySetResult ignores a second press.
            var dialog = new HoistTypeInputDialog(new RelayCommand<object>(x => answer.TrySetResult(true)), new RelayCommand<object>(x => answer.TrySetResult(false)));
            dialog.Title = dialog.DialogTitle.ToLocalString();

            await DialogManager.ShowMetroDialogAsync(Window, dialog);
            var confirmed = await answer.Task;
            await DialogManager.HideMetroDialogAsync(Window, dialog);
            // Only a confirmed dialog is compared; cancelling returns false without a message.
            var difference = confirmed ? file.FirstDifference(dialog.Nomenclature) : null;
            if (difference != null)
            {
                // The message shows the typed value first, then the file's value.
                WBMainWindowController.Instance.InvokeDialogMessage(dialog.Title, string.Format(DialogMessage.HoistTypeMismatchMessage.ToLocalString(), difference.Value.Typed, difference.Value.File));
            }

            return confirmed && difference == null;
        }

        /// <summary>Writes the loaded settings to the hoist (with the reduced-speed option), then identifies the hoist again.</summary>
        private async Task WriteSettingsAsync(ConfigureHoistInfo info)
        {
            var main = WBMainWindowController.Instance;
            var title = TooltipText.UploadSettingsTooltip.ToLocalString();
            // The model's reduced-speed choice is copied in before writing; SetReducedSpeed
            // changes the loaded settings when it is chosen.
            _settingsFileHandler.ReducedSpeedSelected = Model.ReducedSpeedSelected;
            if (_settingsFileHandler.ReducedSpeedSelected)
            {
                _settingsFileHandler.SetReducedSpeed();
            }

            // Set before the writing starts, so RunAsync and UpdateFirmware refuse new actions
            // meanwhile.
            main.IsCommunicatingWithHoist = true;
            main.StopAllControllerTasks();
            main.InvokeDialogMessageWithProgress(title, TextLabel.Updates.ToLocalString());

            // The product and the loaded files are taken into locals on the calling thread, so the
            // worker uses the values of this moment.
            var product = _product;
            var gen3File = _settingsFileHandler.Gen3SettingFile;
            var mpcFile = _settingsFileHandler.MpcSettingFile;
            var mpcReducedSpeed = _settingsFileHandler.MpcReducedSpeedSettings;
            await Task.Run(() =>
            {
                if (gen3File != null)
                {
                    WriteGen3Settings(product, gen3File, percent => main.InvokeDialogMessageWithProgress(title, TextLabel.Updates.ToLocalString(), percent));
                    if (info != null && product.HasFeature<ISettingsThirdGen>())
                    {
                        // The serial and product number are written only when configuring a Gen3
                        // hoist, keeping the production date read from the hoist.
                        product.GetFeature<ISettingsThirdGen>().SetHoistProductInfo(new ProductInfo(info.SerialNumber, info.ProductNumber, product.GetProductInfo().HoistProductionDate));
                    }
                }
                else
                {
                    // MPC path: the configure flag is true only when info was given.
                    product.SetAllSettings(mpcFile, _settingsFileHandler.GetMpcSettingsFileManager().GetDefaultSetting(), info != null, mpcReducedSpeed);
                }
            });

            main.CloseDialogMessageWithProgress();
            Telemetry.TrackEvent("Hoist settings written");
            // The handler drops its product before reconnecting, so the hoist is identified again
            // with its new settings.
            _settingsFileHandler.ResetProduct();
            await main.TryConnect();
        }

        /// <summary>Writes each parameter of a Gen3 parameter file to its board (EE parameter write, read back by Core).</summary>
        private static void WriteGen3Settings(Product product, SettingsFileModel file, Action<double> progress)
        {
            // Each parameter names its module by address (Item1), the parameter number (Item2) and
            // the value (Item3).
            var modules = product.GetAllModules<ThirdGenModule>();
            var written = 0;
            foreach (var parameter in file.SettingsList)
            {
                var module = modules.FirstOrDefault(m => m.Address == parameter.Item1);
                if (module == null)
                {
                    // A parameter without a matching module is skipped but still counted for the
                    // progress.
                    GMLog.Warn($"Parameter {parameter.Item2} not written: no module at {parameter.Item1}");
                }
                else
                {
                    module.SetParameter((ushort)parameter.Item2, (ushort)parameter.Item3);
                }

                // Skipped parameters count too, so the progress reaches 100; for 3 of 8 the value
                // is 37.5, which Math.Round turns into 38.
                progress(Math.Round(100.0 * ++written / file.SettingsList.Count));
            }
        }
    }
}
