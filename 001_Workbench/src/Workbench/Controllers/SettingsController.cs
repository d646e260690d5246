/*
 * Backs the settings flyout: it exposes bindable language, weight unit, serial port and license
 * details, writes user choices to Settings.Default, and keeps the local resource repository
 * synchronized with the online one. The constructor first seeds selections from saved settings,
 * builds the view and picks a port. For every profile except ServiceAssistant it then creates an
 * OnlineRepositoryManager, subscribes to its step events, registers for resource update messages
 * and starts a background loop that calls UpdateLocalRepo every minute. Progress of each
 * synchronization comes back through OnlineSynchronizationEventHandler, which drives IsOnline,
 * IsSynchronized and LatestCheckTimeStamp. License properties are read from the registry on each
 * access, and RegisterSic shows an input dialog that refreshes them when it closes.
 */
using Valtabex.Message.Enums;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Helpers;
using Workbench.Properties;
using Workbench.Views;
using Workbench.Views.Dialogs.LicenseInputDialog;

namespace Workbench.Controllers
{
    public class SettingsController : BindableBase, IFlyoutController, IListener<ResourceUpdatesAvailableEventArgs>
    {
        #region private properties

        private OnlineRepositoryManager _onlineManager;
        private DialogCoordinatorWrapper _dialogCoordinator;
        private LicenseInputDialog _licenseDialog;
        /// <summary>
        /// Created in RegisterSic and handed to the LicenseInputController, so the dialog's own
        /// controller can call back into HideLicenseDialog.
        /// </summary>
        private ICommand HideLicenseDialogCommand;


        #endregion

        #region command properties

        /// <summary>
        /// Cleared while a manual synchronization is awaited, so the bound button cannot start a
        /// second one before the first returns.
        /// </summary>
        private bool _isEnabledGetLatestFirmware = true;
        public bool IsEnabledGetLatestFirmware
        {
            get
            {
                return _isEnabledGetLatestFirmware;
            }
            set
            {

                SetProperty(ref _isEnabledGetLatestFirmware, value);

            }
        }

        public RelayCommand<object> GetLatestFirmwareCommand { get; set; }
        #endregion


        #region public properties

        /// <summary>
        /// The constructor overwrites this default with the saved language when the saved name also
        /// exists in TempLanguageUnit.
        /// </summary>
        private TempLanguageUnit _selectedLanguage = TempLanguageUnit.ENGLISH;

        public TempLanguageUnit SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                SetProperty(ref _selectedLanguage, value);
                // Compared by name because TempLanguageUnit and LanguageUnit are separate enums;
                // the constructor assigns the saved value, the names match, and no restart
                // happens, so only a later user change reaches this branch.
                if (Settings.Default.Language.ToString() != value.ToString())
                {
                    LanguageUnit newLanguage;
                    // The parse result is ignored; if the name is not a LanguageUnit member,
                    // newLanguage is left at the enum's default value and that is saved.
                    System.Enum.TryParse(value.ToString(), out newLanguage);
                    Settings.Default.Language = newLanguage;
                    Settings.Default.Save();

                    // The setting is saved first so the new instance of the same executable reads
                    // it at startup; this instance then shuts down.
                    Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                    Application.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// Initialized from the stored unit, so the constructor's assignment matches
        /// Settings.Default and does not trigger a restart.
        /// </summary>
        private WeightUnit _selectedWeight = Settings.Default.WeightUnit;
        public WeightUnit SelectedWeight
        {
            get
            {
                return _selectedWeight;
            }
            set
            {
                SetProperty(ref _selectedWeight, value);
                // Same save-then-restart sequence as SelectedLanguage, applied only when the value
                // differs from the stored unit.
                if (Settings.Default.WeightUnit != value)
                {
                    Settings.Default.WeightUnit = value;
                    Settings.Default.Save();

                    Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                    Application.Current.Shutdown();
                }
            }
        }

        private string _selectedPort;
        public string SelectedPort
        {
            get
            {
                return _selectedPort;
            }
            set
            {
                // Only non-null ports are persisted; a null clears the bound value but leaves the
                // saved ComPort unchanged.
                if (value != null)
                {
                    SetProperty(ref _selectedPort, value);
                    Settings.Default.ComPort = _selectedPort;
                    Settings.Default.Save();
                }
                else
                {
                    SetProperty(ref _selectedPort, value);
                }
            }
        }

        private CoreManager _coreManagerLocal;
        public CoreManager CoreManagerLocal
        {
            get
            {
                return _coreManagerLocal;
            }
            set
            {
                SetProperty(ref _coreManagerLocal, value);
            }
        }

        /// <summary>
        /// Filled once in the constructor from CoreManager; as a plain field it raises no change
        /// notification.
        /// </summary>
        public List<string> AvailablePorts;
        private UserControl _view;
        public UserControl View
        {
            get
            {

                return _view;
            }
            set
            {
                SetProperty(ref _view, value);

            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                SetProperty(ref _isVisible, value);
            }
        }

        private string _registeredName;
        public string RegisteredName
        {
            get
            {
                // Each read queries the registry again, so a value given to the setter lasts only
                // until the next read; with no registry data the name is empty.
                var userRegisteryData = AuthenticationController.GetUserRegistryData(new RegistryService());
                if (userRegisteryData != null)
                {
                    _registeredName = userRegisteryData.Name;
                }
                else
                {
                    _registeredName = string.Empty;
                }
                return _registeredName;
            }
            set
            {
                SetProperty(ref _registeredName, value);
            }
        }
        private string _registeredLicense;
        public string RegisteredLicense
        {
            get
            {
                var userRegisteryData = AuthenticationController.GetUserRegistryData(new RegistryService());
                if (userRegisteryData != null)
                {
                    _registeredLicense = userRegisteryData.License;
                }
                else
                {

                    _registeredLicense = string.Empty;
                }
                return _registeredLicense;
            }
            set
            {
                SetProperty(ref _registeredLicense, value);
            }
        }
        private string _registeredExpireDate;
        public string RegisteredExpireDate
        {
            get
            {
                var userRegisteryData = AuthenticationController.GetUserRegistryData(new RegistryService());
                if (userRegisteryData != null)
                {
                    // Formatted month first here, while UpdateRegistryProperties formats the same
                    // date day first.
                    _registeredExpireDate = userRegisteryData.ExpiryDate.ToString("MM/dd/yyyy");
                }

                else
                {
                    _registeredExpireDate = string.Empty;
                }
                return _registeredExpireDate;
            }
            set
            {
                SetProperty(ref _registeredExpireDate, value);
            }
        }

        private bool _isLicenseExpired = new bool();
        public bool IsLicenseExpired
        {
            get
            {
                var userRegistryData = AuthenticationController.GetUserRegistryData(new RegistryService());
                // With no registry data the backing field keeps whatever it held last, initially
                // false.
                if (userRegistryData != null)
                {
                    // Compared with local time: an expiry date of yesterday gives true, one of
                    // tomorrow gives false.
                    if (userRegistryData.ExpiryDate < DateTime.Now)
                    {
                        _isLicenseExpired = true;
                    }
                    else
                    {
                        _isLicenseExpired = false;
                    }
                }

                return _isLicenseExpired;
            }
            set
            {
                SetProperty(ref _isLicenseExpired, value);
            }
        }

        private bool _showLicenseGroup = new bool();
        public bool ShowLicenseGroup
        {
            get
            {
                // Recomputed from the saved profile on every read; only ServiceTechnician shows
                // the license group.
                if (Settings.Default.Profile == Enums.Profile.ServiceTechnician)
                {
                    _showLicenseGroup = true;
                }
                else
                {
                    _showLicenseGroup = false;
                }
                return _showLicenseGroup;
            }
            set
            {
                SetProperty(ref _showLicenseGroup, value);
            }
        }

        private ProgressIndication _isOnline;
        public ProgressIndication IsOnline
        {
            get
            {
                return _isOnline;
            }
            set
            {
                SetProperty(ref _isOnline, value);
            }
        }
        /// <summary>
        /// Seeded from the stored timestamp text; in this class it changes only in memory, when a
        /// fetch succeeds.
        /// </summary>
        private string _lastCheckTimeStamp = string.Format($"{Settings.Default.LatestCheckTimeStamp}");
        public string LatestCheckTimeStamp
        {
            get
            {
                return _lastCheckTimeStamp;
            }
            set
            {
                SetProperty(ref _lastCheckTimeStamp, value);
            }
        }
        private ProgressIndication _isSynchronized;
        public ProgressIndication IsSynchronized
        {
            get
            {
                return _isSynchronized;
            }
            set
            {
                SetProperty(ref _isSynchronized, value);
            }
        }


        /// <summary>
        /// Collapsed for the ServiceAssistant profile, which gets no online manager.
        /// </summary>
        private Visibility _showInternetConnection;

        public Visibility ShowInternetConnection
        {
            get
            {
                return _showInternetConnection;
            }
            set
            {
                SetProperty(ref _showInternetConnection, value);
            }
        }
        #endregion

        #region constructor

        public SettingsController()
        {

            // Parsing by name maps the saved LanguageUnit onto TempLanguageUnit; when no member
            // has that name, ENGLISH stays selected.
            if (Enum.TryParse(Settings.Default.Language.ToString(), out TempLanguageUnit language))
            {
                SelectedLanguage = language;
            }

            if (Enum.TryParse(Settings.Default.WeightUnit.ToString(), out WeightUnit weight))
            {
                SelectedWeight = weight;
            }

            View = new SettingsView(this);
            CoreManagerLocal = CoreManager.Instance;
            AvailablePorts = CoreManager.Instance.AvailablePorts;

            // With exactly one port, that port is selected and, through the setter, saved over the
            // stored ComPort; with zero or several, the stored ComPort is restored.
            if (AvailablePorts.Count == 1)
            {
                SelectedPort = AvailablePorts.First();
            }
            else
            {
                SelectedPort = Settings.Default.ComPort;
            }

            // For ServiceAssistant the constructor returns here: no online manager, command,
            // listener or polling loop are set up, GetLatestFirmwareCommand stays null, and
            // FirmwareUpdateFinished is broadcast right away.
            if (ProfileExtensions.GetProfile() == Enums.Profile.ServiceAssistant)
            {
                ShowInternetConnection = Visibility.Collapsed;
                WBMainWindowController.Instance.EventAggregator.SendMessage(new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.FirmwareUpdateFinished));
                return;
            }
            else
            {
                _onlineManager = new OnlineRepositoryManager();
                _onlineManager.OnlineSynchronizationEventHandler += OnlineSynchronizationEventHandler;
                ShowInternetConnection = Visibility.Visible;
            }

            GetLatestFirmwareCommand = new RelayCommand<object>(HandleGetLastestFirmwareCommandAsync);
            WBMainWindowController.Instance.EventAggregator.AddListener(this);
            // The loop has no exit condition and the task is not stored; it syncs at once, then
            // blocks a thread-pool thread for a minute between attempts. StopPolling and
            // StartPolling do not touch it.
            var task = Task.Run(async () =>
            {
                while (true)
                {
                    await UpdateLocalRepo();
                    Task.Delay(TimeSpan.FromMinutes(1)).Wait();
                }
            });

        }

        /// <summary>
        /// Matches the RelayCommand delegate signature, so it is async void; the button is
        /// re-enabled only after the awaited synchronization returns.
        /// </summary>
        private async void HandleGetLastestFirmwareCommandAsync(object obj)
        {
            IsEnabledGetLatestFirmware = false;
            await _onlineManager.SynchronizeWithOnlineRepo(new SettingsFileManager(), new MpcSettingsFileManager(), new FirmwareFileManager(), new ErrorDescriptionsFileManager());
            IsEnabledGetLatestFirmware = true;
        }


        /// <summary>The main window's refresh command asks for the online resources: synchronize now.</summary>
        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            // _onlineManager is null for ServiceAssistant, so update requests are ignored under
            // that profile.
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.UpdateRequested && _onlineManager != null)
            {
                HandleGetLastestFirmwareCommandAsync(null);
            }
        }

        private async Task UpdateLocalRepo()
        {
            // After a fetch has succeeded, later polling ticks return immediately; the manual
            // command and refresh requests still synchronize regardless.
            if (IsSynchronized == ProgressIndication.FinishedSuccess)
                return;
            await _onlineManager.SynchronizeWithOnlineRepo(new SettingsFileManager(), new MpcSettingsFileManager(), new FirmwareFileManager(), new ErrorDescriptionsFileManager());
        }

        private void OnlineSynchronizationEventHandler(object sender, OnlineSynchronizationEventArgs e)
        {
            // Only the GoOnline and FetchData steps update state; IsSynchronized also gates
            // UpdateLocalRepo, so a FetchData success stops further polling work.
            switch (e.LastStep)
            {
                case SynchronizationStep.GoOnline:
                    IsOnline = e.LastStepResult;
                    break;
                case SynchronizationStep.FetchData:
                    IsSynchronized = e.LastStepResult;
                    if (e.LastStepResult == ProgressIndication.FinishedSuccess)
                    {
                        // Uses the current culture's default date and time format.
                        LatestCheckTimeStamp = DateTime.Now.ToString() ?? "";
                    }
                    break;


                default:
                    break;
            }
        }

        #endregion

        #region public methods


        public void RegisterSic()
        {
            // A new coordinator and dialog are created on every call.
            _dialogCoordinator = new DialogCoordinatorWrapper(WBMainWindowController.Instance);

            HideLicenseDialogCommand = new RelayCommand<object>(x => this.HideLicenseDialog(x));
            _licenseDialog = new LicenseInputDialog(new LicenseInputController(HideLicenseDialogCommand));
            _dialogCoordinator.ShowMetroDialogAsync(WBMainWindowController.Instance, _licenseDialog);
        }

        private void HideLicenseDialog(object x)
        {
            // Registry values are refreshed before the dialog hides, so the bound license fields
            // already show newly entered data.
            this.UpdateRegistryProperties();
            _dialogCoordinator.HideMetroDialogAsync(WBMainWindowController.Instance, _licenseDialog);
        }

        /// <summary>
        /// Assigns through the setters to raise change notifications; with no registry data nothing
        /// is changed, and IsLicenseExpired is set true when the expiry date is earlier than now.
        /// </summary>
        public void UpdateRegistryProperties()
        {
            var userRegistryData = AuthenticationController.GetUserRegistryData(new RegistryService());
            if (userRegistryData != null)
            {
                this.RegisteredName = userRegistryData.Name;
                this.RegisteredLicense = userRegistryData.License;
                this.RegisteredExpireDate = userRegistryData.ExpiryDate.ToString("dd/MM/yyyy");
                if (userRegistryData.ExpiryDate < DateTime.Now)
                {
                    this.IsLicenseExpired = true;
                    return;
                }
                this.IsLicenseExpired = false;
            }
        }


        #endregion

        #region navigation flyout

        /// <summary>
        /// Builds the navigation entry: the label is the header in upper case, and Tag and
        /// TargetPageType both come from this controller's runtime type.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            HamburgerMenuGlyphItem menuItem = new HamburgerMenuGlyphItem()
            {
                Glyph = "\uE713"
            };

            menuItem.Label = Header.ToString().ToUpper();
            menuItem.Tag = this.GetType().Name;
            menuItem.TargetPageType = this.GetType();
            return menuItem;
        }


        /// <summary>
        /// Empty; the only polling this class does is the constructor's background loop.
        /// </summary>
        public void StopPolling()
        {

        }

        public void StartPolling()
        {

        }

        public void Update()
        {

        }

        public ViewHeader Header => Enums.ViewHeader.SettingsHeader;

        #endregion
    }
}
