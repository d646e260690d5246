/*
 * Builds an encrypted hoist upgrade file from a form bound to UpgradeFile and a matching parameter
 * file found on disk. HandleCreateUpgradeFile runs the command: it checks the serial number and
 * the password, then loads the parameter file into SettingsFile. It then calls
 * GenerateUpgradeFile, asks for a target folder and calls SaveUpgradeFile, which writes the file
 * twice. The private UpgradeFileState field carries the save result back to the handler, which
 * turns it into a notification or an error dialog. GenerateUpgradeFile needs SettingsFile to be
 * set first, because it copies some parameter values from it.
 */
using Valtabex.Message.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.FileModel;
using Serilog;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Enums;
using Workbench.Extensions;
using Workbench.Events;
using Workbench.Model;
using Workbench.Views.Dialogs.ErrorMessageDialog;
using Workbench.Views.PTA;
using Valtabex.SettingsManager.EncryptionManager;
using MahApps.Metro.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace Workbench.Controllers.PTA
{
    public class UpgradeHoistController : BindableBase, IController
    {

        private UserControl _view;
        /// <summary>
        /// Set by SaveUpgradeFile or by a cancelled folder dialog, and read by
        /// HandleCreateUpgradeFile right after. Before any run it holds the enum default,
        /// Succeeded.
        /// </summary>
        private UpgradeFileCreationState UpgradeFileState;
        private UpgradeFileModel _upgradeFile;
        private SettingsFileModel _settingsFile;
        /// <summary>
        /// Together with ErrorDialog, assigned only in the Failed branch of HandleCreateUpgradeFile
        /// and read later by HideErrorDialog.
        /// </summary>
        private DialogCoordinatorWrapper DialogCoordinator;
        private ErrorMessageDialog ErrorDialog;

        public UserControl View
        {
            get { return _view; }
            set { SetProperty(ref _view, value); }
        }

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }
        public UpgradeFileModel UpgradeFile
        {
            get { return _upgradeFile; }
            set { SetProperty(ref _upgradeFile, value); }
        }

        public SettingsFileModel SettingsFile
        {
            get { return _settingsFile; }
            set { SetProperty(ref _settingsFile, value); }
        }

        /// <summary>
        /// Gets the create upgrade file command.
        /// </summary>
        /// <value>The create upgrade file command.</value>
        public ICommand CreateUpgradeFileCommand { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeHoistController"/> class.
        /// </summary>
        public UpgradeHoistController()
        {
            UpgradeFile = UpgradeFileModel.GenerateEmptyFileModel();
            CreateUpgradeFileCommand = new RelayCommand<object>(x => HandleCreateUpgradeFile());
            PrimaryCommands = new ObservableCollection<ButtonModel>();
            View = new UpgradeHoistView(this);
        }

        /// <summary>
        /// Constructor for testing. Should not be used in production.
        /// </summary>
        public UpgradeHoistController(string dummyValue)
        {
            UpgradeFile = UpgradeFileModel.GenerateEmptyFileModel();
            CreateUpgradeFileCommand = new RelayCommand<object>(x => HandleCreateUpgradeFile());
        }

        /// <summary>
        /// Handles the create upgrade file.
        /// </summary>
        private async void HandleCreateUpgradeFile()
        {
            if (!SerialNumberValidator.IsValidSerialNumber(UpgradeFile.SerialNumber))
            {
                NotificationFlyoutExtension.ShowNotificationFlyout("Serial number cannot be found in the production tester database", false, NotificationStatus.Error, new ButtonText[1]);
                return;
            }

            // Plain string equality, so two null values also count as a match.
            if (UpgradeFile.ConfirmPassword == UpgradeFile.Password)
            {
                if (Directory.Exists(SettingsFileManager.DefaultSettingsFilesDirectory))
                {
                    var settingsFileManager = new SettingsFileManager();

                    // Takes the six characters starting at index 2 of the upgrade serial as the
                    // product key. A serial shorter than eight characters throws here.
                    var matchingSettingsFile = settingsFileManager.GetSettingsFile(UpgradeFile.UpgradeSerialNumber.Substring(2, 6));

                    if (matchingSettingsFile != null)
                    {
                        SettingsFile = matchingSettingsFile;
                        // Must follow the SettingsFile assignment, because AddExistingParameter
                        // reads SettingsFile.SettingsList.
                        GenerateUpgradeFile();

                        var folderBrowserDialog = new FolderBrowserDialog();

                        folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
                        folderBrowserDialog.Description = "Save Upgrade File";

                        folderBrowserDialog.ShowNewFolderButton = false;

                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Example: order "A1" and serial "B2" give "\A1_B2.par". The leading
                            // backslash joins it to both the chosen folder and the backup
                            // directory.
                            string fileName = "\\" + UpgradeFile.OrderNumber + "_" + UpgradeFile.SerialNumber + ".par";
                            string destinationFilePath = folderBrowserDialog.SelectedPath + fileName;
                            string backupPath = SettingsFileManager.HoistUpgradeFilesDirectory + fileName;

                            SaveUpgradeFile(destinationFilePath, backupPath, fileName);
                        }
                        else
                        {
                            UpgradeFileState = UpgradeFileCreationState.Canceled;
                        }

                        // A Canceled state, from the dialog or from a failed first write, falls
                        // through with no message here and keeps the entered form values.
                        if (UpgradeFileState == UpgradeFileCreationState.Succeeded)
                        {
                            NotificationFlyoutExtension.ShowNotificationFlyout("Upgrade file has been generated.", false, NotificationStatus.Success, new ButtonText[1]);
                            UpgradeFile = UpgradeFileModel.GenerateEmptyFileModel();
                        }
                        else if (UpgradeFileState == UpgradeFileCreationState.Failed)
                        {
                            DialogCoordinator = new DialogCoordinatorWrapper(WBMainWindowController.Instance);

                            ICommand hideCommand = new RelayCommand<object>(x => HideErrorDialog(x));

                            ErrorDialog = new ErrorMessageDialog(DialogTitle.HoistUpgradeBackupFailedDialogTitle.ToLocalString(), DialogMessage.HoistUpgradeBackupFailedMessage.ToLocalString(), hideCommand);

                            await DialogCoordinator.ShowMetroDialogAsync(WBMainWindowController.Instance, ErrorDialog);

                            // Clears the form even though the backup failed, because the file at
                            // the chosen path was already written.
                            UpgradeFile = UpgradeFileModel.GenerateEmptyFileModel();
                        }
                    }
                    else
                    {
                        NotificationFlyoutExtension.ShowNotificationFlyout("Could not find a matching parameter file for hoist serial.", false, NotificationStatus.Error, new ButtonText[1]);
                    }
                }
            }
            else
            {
                NotificationFlyoutExtension.ShowNotificationFlyout("Password does not match.", false, NotificationStatus.Error, new ButtonText[1]);
            }
        }


        /// <summary>
        /// Generates the upgrade file.
        /// </summary>
        public void GenerateUpgradeFile()
        {
            UpgradeFile.Checksum = "AA55";
            UpgradeFile.HoistType = "00000000000";
            UpgradeFile.ExpireDate = "20990101";
            UpgradeFile.Parameters = new List<Tuple<DestinationAddress, int, int>>();
            UpgradeFile.Counters = new List<Tuple<DestinationAddress, int, int>>();
            UpgradeFile.Constraints = new List<Tuple<DestinationAddress, int, int>>();

            // Any of these that the settings file lacks is skipped, so the final count can be
            // lower than the number of calls.
            AddExistingParameter(DestinationAddress.Master_MS1, 52); //Direction minimum value
            AddExistingParameter(DestinationAddress.Master_MS1, 53); //Direction maximum value
            AddExistingParameter(DestinationAddress.Master_MS1, 54); //Speed low megnitude
            AddExistingParameter(DestinationAddress.Master_MS1, 55); //Speed high magnitude
            AddExistingParameter(DestinationAddress.Master_MS1, 71); //Power-on £5 charge

            AddExistingParameter(DestinationAddress.Master_Comm_Module, 0); //Set expire day

            // Uses the same six-character slice of the upgrade serial as the settings lookup.
            if (IsGh1fHoist(UpgradeFile.UpgradeSerialNumber.Substring(2, 6))) //If this is a GH1F hoist
            {
                AddNewParameter(DestinationAddress.Master_AUX, 2, 100); //£2-5 delta
                AddNewParameter(DestinationAddress.Master_AUX, 17, 25); //No-load disturbance mV
                AddNewParameter(DestinationAddress.Master_AUX, 61, 0); //PTA option DIP SW3=OFF
                AddNewParameter(DestinationAddress.Master_AUX, 70, 1); //Linear speed conversion

                AddNewParameter(DestinationAddress.Master_MS1, 68, 65); //Arm during movement deactivation time
                                                                        /// If an existing parameter in the settings file is added in both the parameters and constraints lists, the upgrade fails
                UpgradeFile.Constraints.Add(new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_MS1, 1, 5212)); //Set maximum down speed
                UpgradeFile.Constraints.Add(new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_AUX, 1, 1140)); //Limit inhibit

            }

            // Stored as text. Example: a GH1F hoist with all six existing entries found gives 6 +
            // 5 = 11 parameters, so "13". A non-GH1F hoist with all six found gives 6, so "8".
            UpgradeFile.NumberOfParameters = $"{UpgradeFile.Parameters.Count + 2}";
        }

        /// <summary>
        /// Handles the save upgrade file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="backupPath">The backup path</param>
        /// <param name="fileName">The file name.</param>
        public void SaveUpgradeFile(string filePath, string backupPath, string fileName)
        {
            // Combines the form fields with the SystemId of the matched settings file, so
            // SettingsFile must be set before this call.
            var upgradeFile = new SettingsFileModel(fileName, UpgradeFile.SerialNumber, UpgradeFile.Revision, UpgradeFile.ExpireDate, UpgradeFile.Password, UpgradeFile.NumberOfParameters, SettingsFile.SystemId, UpgradeFile.UpgradeSerialNumber, UpgradeFile.Parameters, UpgradeFile.Counters, UpgradeFile.Constraints, SettingsFileType.HoistUpgrade);
            var encryptionManager = new EncryptionManager();

            try
            {
                encryptionManager.WriteToEncryptedBinaryFile(filePath, upgradeFile);
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, $"{GetType().Name}: SaveUpgradeFile() threw exception: {ex.Message}");
                Telemetry.TrackException(ex);
                NotificationFlyoutExtension.ShowNotificationFlyout("Upgrade file could not be saved to the selected folder.", false, NotificationStatus.Error, new ButtonText[1]);

                UpgradeFileState = UpgradeFileCreationState.Canceled;
                return;
            }

            try
            {
                // The same model is written again to the local backup directory, under the same
                // file name.
                encryptionManager.WriteToEncryptedBinaryFile(backupPath, upgradeFile);
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, $"{GetType().Name}: GenerateUpgradeFile() threw exception: {ex.Message}");
                Telemetry.TrackException(ex);

                UpgradeFileState = UpgradeFileCreationState.Failed;
                return;
            }

            UpgradeFileState = UpgradeFileCreationState.Succeeded;

        }


        /// <summary>
        /// Exact match against a fixed list of six-character product keys, so other lengths or
        /// extra spaces give false.
        /// </summary>
        private bool IsGh1fHoist(string productNumber)
        {
            return new List<string>
            {
                "560573",
                "560574",
                "560575",
                "560571",
                "560572",
                "560576",
                "560577",
                "560578"
            }.Contains(productNumber);
        }


        /// <summary>
        /// Copies the whole tuple, including its current value, from the settings list. Only the
        /// first match for the address and parameter number is used. If nothing matches, nothing is
        /// added.
        /// </summary>
        private void AddExistingParameter(DestinationAddress address, int parameter)
        {
            if (SettingsFile.SettingsList.FirstOrDefault(x => x.Item1 == address && x.Item2 == parameter) != null)
            {
                UpgradeFile.Parameters.Add(SettingsFile.SettingsList.FirstOrDefault(x => x.Item1 == address && x.Item2 == parameter));
            }
        }

        /// <summary>
        /// Adds the entry with the given value, whether or not the settings file already holds it.
        /// </summary>
        private void AddNewParameter(DestinationAddress address, int parameter, int value)
        {
            UpgradeFile.Parameters.Add(new Tuple<DestinationAddress, int, int>(address, parameter, value));
        }
        /// <summary>
        /// Bound to the error dialog's hide command. It depends on the DialogCoordinator and
        /// ErrorDialog assigned just before that dialog was shown.
        /// </summary>
        private void HideErrorDialog(object x)
        {
            DialogCoordinator.HideMetroDialogAsync(WBMainWindowController.Instance, ErrorDialog);
        }

        /// <summary>
        /// Succeeded is 0, so it is also the value UpgradeFileState holds before its first
        /// assignment.
        /// </summary>
        private enum UpgradeFileCreationState
        {
            Succeeded = 0,
            Failed = 1,
            Canceled = 2
        }

        /// <summary>
        /// The label is the upper-cased enum name of the header. Tag and TargetPageType both
        /// identify this controller's own type.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            var hamburgerMenuItem = new HamburgerMenuGlyphItem();

            hamburgerMenuItem.Glyph = "\uE895";
            hamburgerMenuItem.Label = ViewHeader.QAUpgradeHoistHeader.ToString().ToUpper();
            hamburgerMenuItem.Tag = GetType().Name;
            hamburgerMenuItem.TargetPageType = this.GetType();

            return hamburgerMenuItem;
        }

        public ViewHeader Header => ViewHeader.QAUpgradeHoistHeader;

        /// <summary>
        /// Left empty, like StopPolling and Update: this controller does no polling or periodic
        /// refresh.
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
    }
}
