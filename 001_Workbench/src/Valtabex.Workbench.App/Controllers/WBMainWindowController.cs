/*
 * Runs the application's main window as one lazily created instance: the constructor wires a
 * single event aggregator to the dialog coordinator, the notification flyout, the core manager,
 * the window model and this object, and builds the commands the window binds to.
 * SetupApplicationProfile must run before LoadMenu, because it creates the profile manager that
 * LoadMenu reads to create every screen and option controller. A connect goes through TryConnect,
 * which stops all polling and calls Identify on a worker thread. The identification result comes
 * back as an event that is handled only after the firmware resources are reported loaded. It then
 * refreshes the model and either opens the hoist updates screen or checks the cloud for newly
 * enabled features. Dialogs are never opened directly: each request is a DialogEventArgs message
 * sent through the aggregator.
 */
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model;
using Valtabex.SettingsManager.Model.DigitalTwin;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using System.Reflection;
using Workbench.Properties;
using Valtabex.Core;
using Workbench.Views.Dialogs.LicenseInputDialog;

namespace Workbench.Controllers
{
    /// <summary>
    /// Gets both identification results and resource update events through its own aggregator,
    /// where it registers itself as the last step of the constructor.
    /// </summary>
    public sealed class WBMainWindowController : BindableBase, IListener<ProductIdentificationSicEventArgs>, IListener<ResourceUpdatesAvailableEventArgs>
    {
        /// <summary>
        /// The screen now shown. SwitchView stops the polling of the old screen before it replaces
        /// it, so only this controller polls.
        /// </summary>
        private IController _currentController;
        private NotificationFlyoutController _notificationController;
        /// <summary>
        /// The flyout shown now or last. Choosing it again toggles its visibility instead of
        /// replacing it.
        /// </summary>
        private IFlyoutController _flyout;
        private bool _hamburgerIsPaneOpen;
        /// <summary>
        /// Set true by TryConnect on the worker thread before Identify. In this class it is cleared
        /// only when handling the identification fails. While it is true, Refresh and Sync with
        /// cloud do nothing.
        /// </summary>
        private bool _isCommunicatingWithHoist;
        private int _selectedIndex;
        /// <summary>
        /// A value of -1 means no options item is highlighted. Every highlight of the main menu
        /// resets it to -1.
        /// </summary>
        private int _selectedOptionsIndex = -1;
        /// <summary>
        /// Holds every controller created by LoadMenu, from both menus. GetModuleInstance finds a
        /// controller here by its exact runtime type.
        /// </summary>
        private readonly List<IController> _moduleList = new List<IController>();
        /// <summary>
        /// A wrapper around this controller, registered with the aggregator so that DialogEventArgs
        /// messages reach it.
        /// </summary>
        public readonly IDialogCoordinator _dialogCoordinator;
        private ProfileManager _profileManager;
        /// <summary>
        /// A static collection that LoadMenu only appends to, so LoadMenu must run once or the
        /// items appear twice.
        /// </summary>
        private static readonly HamburgerMenuItemCollection HamburgerMenu = new HamburgerMenuItemCollection();
        private static readonly HamburgerMenuItemCollection HamburgerOptionsMenu = new HamburgerMenuItemCollection();
        /// <summary>
        /// Set by every TryConnect call. RunDigitalTwinTasksAsync reads it once and resets it, so
        /// only the identification that follows a feature-triggered reconnect skips the cloud
        /// check.
        /// </summary>
        private static bool _skipCheckingForNewFeatures = false;


        /// <summary>
        /// Created when the window loads without a licence. It is kept so that
        /// HideLicenseInputDialog hides this same instance.
        /// </summary>
        LicenseInputDialog licenseDialog;
        /// <summary>
        /// Set at the end of LoadMenu. Until then, a COM port change does not start a connect,
        /// because there are no controllers yet to stop or refresh.
        /// </summary>
        private bool _loadDone = false;
        private CoreManager _coreManagerLocal;
        /// <summary>
        /// Read from the core manager on every access rather than stored, so it always gives the
        /// product the core manager holds now.
        /// </summary>
        private Product _product => CoreManager.Instance.Product;

        public IController CurrentController
        {
            get => _currentController;
            set => SetProperty(ref _currentController, value);
        }
        public NotificationFlyoutController NotificationController
        {
            get => _notificationController;
            set => SetProperty(ref _notificationController, value);
        }

        public IFlyoutController CurrentFlyout
        {
            get => _flyout;
            set => SetProperty(ref _flyout, value);
        }
        public WBMainWindowModel Model { get; private set; }

        public bool HamburgerIsPaneOpen
        {
            get => _hamburgerIsPaneOpen;
            set => SetProperty(ref _hamburgerIsPaneOpen, value);
        }

        public bool IsCommunicatingWithHoist
        {
            get => _isCommunicatingWithHoist;
            set => SetProperty(ref _isCommunicatingWithHoist, value);
        }

        public ObservableCollection<ButtonModel> GeneralCommands { get; set; }
        public HamburgerMenuItemCollection Menu => HamburgerMenu;
        public HamburgerMenuItemCollection OptionsMenu => HamburgerOptionsMenu;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetProperty(ref _selectedIndex, value);
        }

        public int SelectedOptionsIndex
        {
            get => _selectedOptionsIndex;
            set => SetProperty(ref _selectedOptionsIndex, value);
        }

        public ICommand CloseFlyoutCommand { get; set; }

        public static WBMainWindowController Instance => instance.Value;

        /// <summary>
        /// The constructor is private. The first read of Instance runs it, together with all its
        /// listener registrations, and the default Lazy mode lets that happen only once across
        /// threads.
        /// </summary>
        private static readonly Lazy<WBMainWindowController> instance = new Lazy<WBMainWindowController>(() => new WBMainWindowController());

        public EventAggregator EventAggregator { get; } = new EventAggregator();
        /// <summary>The older connection of the developer and production screens (opened on demand, see GHxConnectionManager).</summary>
        public GHxConnectionManager Connection { get; } = new GHxConnectionManager();
        public ICommand DismissNotificationCommand { get; set; }
        public ICommand DismissBottomNotificationCommand { get; set; }
        public ICommand RetryConnectingCommand { get; set; }
        public ICommand OpenSettingsCommand { get; set; }
        /// <summary>
        /// Asks for a resource update and confirms it to the user.
        /// </summary>
        public ICommand RefreshResourcesCommand { get; internal set; }
        public ICommand RefreshCommand { get; }
        public ICommand ToggleConnectionCommand { get; }
        public ICommand SyncWithCloudCommand { get; }

        /// <summary>
        /// Created together with the licence dialog when the window loads, and handed to the
        /// dialog's controller so it can close itself.
        /// </summary>
        private ICommand HideLicenseInputDialogCommand { get; set; }

        /// <summary>
        /// Completed only by the FirmwareUpdateFinished event. Each identification handler awaits
        /// it, so results that arrive earlier wait until then. It is never reset, so after the
        /// first completion later identifications go straight through. TrySetResult makes repeated
        /// finish events harmless.
        /// </summary>
        TaskCompletionSource<bool> FirmwareRessourcesLoaded = new TaskCompletionSource<bool>();
        public CoreManager CoreManagerLocal
        {
            get { return _coreManagerLocal; }
            set
            {
                SetProperty(ref _coreManagerLocal, value);
            }
        }

        /// <summary>
        /// The dialog coordinator and the notification flyout are registered first, so they can
        /// receive messages before anything sends them. This controller registers last, after its
        /// commands exist.
        /// </summary>
        private WBMainWindowController()
        {
            Model = new WBMainWindowModel();
            this._dialogCoordinator = new DialogCoordinatorWrapper(this);
            EventAggregator.AddListener(_dialogCoordinator);

            NotificationController = new NotificationFlyoutController();
            EventAggregator.AddListener(_notificationController);
            EventAggregator.AddListener(CoreManager.Instance);

            CloseFlyoutCommand = new RelayCommand<object>(HideFlyout);
            DismissNotificationCommand = new RelayCommand<object>(CloseNotification);
            DismissBottomNotificationCommand = new RelayCommand<object>(CloseBottomNotification);
            RetryConnectingCommand = new RelayCommand<object>(async o => await TryConnect());
            // The condition means "unless Settings is the visible flyout". A second click
            // therefore never hides Settings, unlike a click on the options menu, which toggles
            // it.
            OpenSettingsCommand = new RelayCommand<object>((o) =>
            {
                if (CurrentFlyout is SettingsController && CurrentFlyout.IsVisible == false ||
                    CurrentFlyout is not SettingsController)
                {
                    HandleOptionMenuClick(typeof(SettingsController));
                }
            });

            RefreshResourcesCommand = new RelayCommand<object>(HandleRefreshResourcesCommand);

            
            EventAggregator.AddListener(Model);
            CoreManagerLocal = CoreManager.Instance;
            // Lets a change of COM port in the settings start a new connect (see
            // Settings_PropertyChanged).
            Properties.Settings.Default.PropertyChanged += Settings_PropertyChanged;
            RefreshCommand = new RelayCommand<object>(x => HandleRefreshCommand(x));
            ToggleConnectionCommand = new RelayCommand<object>(x => HandleToggleConnectionCommand(x));
            SyncWithCloudCommand = new RelayCommand<object>(async x => await HandleSyncWithDigitalTwinAsync());

            // The buttons shown with the window. Both of them do nothing while a hoist exchange is
            // running.
            GeneralCommands = new ObservableCollection<ButtonModel>
            {
                new ButtonModel { Text = ButtonText.Refresh, IconResource = "Refresh", Command = RefreshCommand, Tooltip = TooltipText.RefreshTooltip },
                new ButtonModel { Text = ButtonText.SyncWithCloud, IconResource = "CloudQuestion", Command = SyncWithCloudCommand, Tooltip = TooltipText.SyncWithCloudTooltip },
            };

            EventAggregator.AddListener(this);
            StartDigitalTwinTasks();
        }

        /// <summary>
        /// Reads the stored profile. Only ServiceTechnician needs a check: it is first lowered to
        /// ServiceAssistant and raised back only when the registry holds a licence whose expiry is
        /// later than now. The profile that results is stored and drives the ProfileManager and the
        /// title. For example, a title of "abc" with version 3.2.15 gives "ABC 3.2.15".
        /// </summary>
        public Profile SetupApplicationProfile(WBMainWindow window)
        {
            var profile = ProfileExtensions.GetProfile();

            if (profile == Profile.ServiceTechnician)
            {
                profile = Profile.ServiceAssistant;

                IRegistryService registryService = new RegistryService();
                // This call sits before the try, so an exception from it reaches the caller
                // instead of the authentication failure dialog.
                AuthenticationController.AuthenticateLocalUser(new HttpClient(), registryService);

                try
                {
                    UserAuthenticationData userInfo = AuthenticationController.GetUserRegistryData(registryService);
                    if (userInfo == null || string.IsNullOrEmpty(userInfo.License))
                    {
                        // Nothing registered (GetUserRegistryData returns null when the registry holds nothing): the licence dialog.
                        window.Loaded += WBMainWindowController_Loaded;
                        // The null-conditional reads are needed because this branch is also
                        // reached when userInfo is null. The profile stays ServiceAssistant.
                        GMLog.Error($"No user license found.{System.Environment.NewLine} Name: {userInfo?.Name}{System.Environment.NewLine} License: {userInfo?.License}{System.Environment.NewLine}{string.Format($" Expiry date: {userInfo?.ExpiryDate}")}");
                    }
                    else
                    {
                        // The check uses local time, and an expiry exactly equal to now counts as
                        // expired.
                        if (userInfo.ExpiryDate > DateTime.Now)
                        {
                            profile = Profile.ServiceTechnician;
                        }
                        else
                        {
                            GMLog.Error($"User authentication is expired: {userInfo.ExpiryDate}");
                            Telemetry.TrackEvent("SIC User authenticature failure"); // No exception, but business rules not met.

                            // The dialog is not awaited, so the method goes on and stores
                            // ServiceAssistant while the message is still shown.
                            DialogManager.ShowMessageAsync(window, NotificationMessage.AuthFailTitle.ToLocalString(),
                                    NotificationMessage.AuthFailExpired.ToLocalString(), MessageDialogStyle.Affirmative);

                            // License was available, but service agreement no longer valid
                        }
                    }
                }
                catch (Exception ex)
                {
                    GMLog.Error("Failure to authenticate", ex);
                    Telemetry.TrackException(ex);
                    DialogManager.ShowMessageAsync(window, NotificationMessage.AuthFailTitle.ToLocalString(),
                            NotificationMessage.AuthFailMessage.ToLocalString(), MessageDialogStyle.Affirmative);
                }
            }

            // The lowered profile is stored too, so a failed check is what later calls of
            // GetProfile return.
            ProfileExtensions.SetProfile(profile);

            _profileManager = new ProfileManager(profile);

            Model.WbMainWindowTitle = _profileManager.CurrentTitle.ToUpper() +
                                      $" {Assembly.GetExecutingAssembly().GetName().Version.Major}" +
                                      $".{Assembly.GetExecutingAssembly().GetName().Version.Minor}" +
                                      $".{Assembly.GetExecutingAssembly().GetName().Version.Build}";

            return profile;
        }

        /// <summary>
        /// An async void handler for the window's Loaded event. The sender must be the MetroWindow
        /// that the dialog is shown over.
        /// </summary>
        private async void WBMainWindowController_Loaded(object sender, RoutedEventArgs e)
        {
            HideLicenseInputDialogCommand = new RelayCommand<object>(x => HideLicenseInputDialog(x));
            licenseDialog = new LicenseInputDialog(new LicenseInputController(HideLicenseInputDialogCommand));

            await DialogManager.ShowMetroDialogAsync(sender as MetroWindow, licenseDialog);
        }

        /// <summary>
        /// The hide task is discarded, so closing the dialog never blocks the command.
        /// </summary>
        private void HideLicenseInputDialog(object x)
        {
            _ = _dialogCoordinator.HideMetroDialogAsync(this, licenseDialog);
        }

        /// <summary>
        /// Ignored while an exchange with the hoist is running, so two identifications cannot
        /// overlap.
        /// </summary>
        private async void HandleRefreshCommand(object x)
        {
            if (!IsCommunicatingWithHoist)
            {
                await TryConnect();
            }
        }

        /// <summary>
        /// Shows a progress dialog, checks connectivity (3000 is passed to the helper), then asks
        /// the cloud for enabled features while keeping the progress dialog up for at least 2000
        /// ms. The early return still runs finally, so the progress dialog always closes. When
        /// features are found, a reconnect starts with the feature check skipped.
        /// </summary>
        public async Task HandleSyncWithDigitalTwinAsync()
        {
            if (!IsCommunicatingWithHoist)
            {
                try
                {
                    InvokeDialogMessageWithProgress(ButtonText.SyncWithCloud, DialogMessage.CheckingForProductUpdatesMessage);

                    if (!await ConnectivityHelper.CheckForInternetConnectionAsync(3000))
                    {
                        InvokeDialogMessage(DialogTitle.InternetConnection.ToLocalString(), DialogMessage.NoInternetConnection.ToLocalString());
                        return;
                    }

                    PendingFeatures enabledFeatures = await RunWithMinDurationAsync(
                        () => DigitalTwinManager.CheckFeatureUpdatesAsync(_product), 2000);

                    // A null result, null list or empty list all mean there is nothing to show.
                    if (enabledFeatures?.features?.Count > 0)
                    {
                        ShowNewFeaturesDialog(enabledFeatures);
                        // The flag stops the identification that follows from running the cloud
                        // check again.
                        await TryConnect(true);
                    }
                }
                catch (Exception ex)
                {
                    GMLog.Error("Error during Digital Twin tasks", ex);
                }
                finally
                {
                    CloseDialogMessageWithProgress();
                }
            }
        }

        private void HandleToggleConnectionCommand(object x)
        {
            // Through CoreManager (it opens the COM port of the settings and tells the view the connection state).
            if (ProductHandler.Connected)
            {
                CoreManagerLocal.Disconnect();
            }
            else
            {
                CoreManagerLocal.Connect();
            }
        }

        /// <summary>
        /// Queues the change on the menu's dispatcher at background priority, so the caller returns
        /// before it takes effect. The index must still be valid, and must point to a
        /// HamburgerMenuItem, when the queued change runs.
        /// </summary>
        public void SetMenuVisibility(int menuIndex, bool visible)
        {
            Menu.BeginInvoke(() => ((HamburgerMenuItem)Menu[menuIndex]).IsVisible = visible, System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Casts the enum to an index, so the enum's values must match the positions of the items
        /// in the loaded menu.
        /// </summary>
        public void SetMenuVisibility(Workbench.Enums.Menu menu, bool visible)
        {
            SetMenuVisibility((int)menu, visible);
        }

        /// <summary>
        /// The "installed" notification appears as soon as the request is sent; it does not wait
        /// for the update to finish.
        /// </summary>
        private void HandleRefreshResourcesCommand(object obj)
        {
            EventAggregator.SendMessage(new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.UpdateRequested));
            NotificationFlyoutExtension.ShowNotificationFlyout(NotificationMessage.SoftwareUpdatesInstalled.ToLocalString(), false, NotificationStatus.Default, ButtonText.OK);
        }

        private void CloseNotification(object obj)
        {
            _notificationController.CloseNotification();
        }

        private void CloseBottomNotification(object obj)
        {
            _notificationController.CloseBottomNotification();
        }

        /// <summary>
        /// Needs the ProfileManager from SetupApplicationProfile. Main menu types that do not
        /// produce an IController are skipped. Options menu types are not checked, so such a type
        /// fails at GetGlyphItem. Option controllers are not registered with the aggregator. At the
        /// end, the first menu item is shown synchronously on the UI thread; with an empty menu,
        /// SwitchView only hides the flyout.
        /// </summary>
        internal void LoadMenu()
        {
            foreach (var type in _profileManager.GetMenuItems())
            {
                // Each type needs a public parameterless constructor.
                var controller = Activator.CreateInstance(type) as IController;
                if (controller == null)
                {
                    continue;
                }
                EventAggregator.AddListener(controller);
                _moduleList.Add(controller);
                Menu.Add(controller.GetGlyphItem());
                // A screen that fills itself from the identification is shown when the hoist is identified (SetMenuVisibility);
                // the developer tools, which do not listen for it, are shown at once.
                Menu.Last().IsVisible = !(controller is IListener<ProductIdentificationSicEventArgs>);
            }

            foreach (var type in _profileManager.GetOptionMenuItems())
            {
                var controller = Activator.CreateInstance(type) as IController;
                _moduleList.Add(controller);
                OptionsMenu.Add(controller.GetGlyphItem());
            }

            Menu.Dispatcher.Invoke(() => SwitchView((HamburgerMenuItem)Menu.FirstOrDefault()));

            _loadDone = true;
        }

        /// <summary>
        /// Reconnects only after LoadMenu has finished and only when the new port is not null.
        /// Other settings are ignored.
        /// </summary>
        private async void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Properties.Settings.Default.ComPort))
            {
                if (Properties.Settings.Default.ComPort != null && _loadDone)
                {
                    await TryConnect();
                }
            }
        }

        /// <summary>
        /// Stops the polling of every loaded controller, including those that are not shown.
        /// </summary>
        public void StopAllControllerTasks()
        {
            foreach (var controller in _moduleList)
            {
                controller.StopPolling();
            }
        }

        /// <summary>
        /// Stores the skip flag, stops all polling, then runs Identify on a thread-pool thread. The
        /// returned task ends when Identify returns; the result arrives separately as a
        /// ProductIdentificationSicEventArgs. IsCommunicatingWithHoist is raised from that worker
        /// thread.
        /// </summary>
        public async Task TryConnect(bool skipFeatureCheck = false)
        {
            _skipCheckingForNewFeatures = skipFeatureCheck;

            StopAllControllerTasks();

            await Task.Run(() =>
            {
                IsCommunicatingWithHoist = true;
                CoreManagerLocal.Identify();
            });
        }

        /// <summary>
        /// The flyout is hidden first, even when the item is null or already shown. Choosing the
        /// screen that is already shown leaves its polling untouched. Otherwise the old screen
        /// stops polling and the new one starts polling, is updated, and is highlighted.
        /// </summary>
        public void SwitchView(HamburgerMenuItem menuItem)
        {
            this.HideFlyout(null);
            if (menuItem == null)
            {
                return;
            }

            var newController = GetModuleInstance(menuItem.TargetPageType);

            if (CurrentController == newController)
            {
                return;
            }

            if (CurrentController != null)
            {
                CurrentController.StopPolling();
            }

            CurrentController = newController;
            CurrentController.StartPolling();
            CurrentController.Update();
            HighlightCurrentViewMenuItem();
        }

        /// <summary>
        /// Only a loaded controller that is an IFlyoutController is handled. Any other type does
        /// nothing.
        /// </summary>
        public void HandleOptionMenuClick(Type menuItemType)
        {
            if (GetModuleInstance(menuItemType) is IFlyoutController controller)
            {
                HandleFlyout(controller);
            }
        }

        /// <summary>
        /// For ServiceTechnician, the Settings registry values are refreshed on each click,
        /// including the click that hides it. Choosing the current flyout again toggles it;
        /// choosing another one makes it current and shows it.
        /// </summary>
        private void HandleFlyout(IFlyoutController flyout)
        {
            if (flyout is SettingsController && ProfileExtensions.GetProfile() == Profile.ServiceTechnician)
            {
                (flyout as SettingsController).UpdateRegistryProperties();
            }

            if (CurrentFlyout != null && CurrentFlyout == flyout)
            {
                ToggleCurrentFlyout();
                return;
            }

            CurrentFlyout = flyout;
            ShowFlyout();
        }

        private void ToggleCurrentFlyout()
        {
            if (CurrentFlyout.IsVisible)
            {
                HideFlyout(null);
                return;
            }

            ShowFlyout();
        }

        /// <summary>
        /// Moves the highlight back to the current screen as the flyout closes.
        /// </summary>
        public void HideFlyout(object obj)
        {
            if (CurrentFlyout == null)
            {
                return;
            }

            HighlightCurrentViewMenuItem();
            CurrentFlyout.IsVisible = false;
        }

        /// <summary>
        /// Closes the hamburger pane so it does not cover the flyout.
        /// </summary>
        private void ShowFlyout()
        {
            CurrentFlyout.IsVisible = true;
            CloseHamburgerMenu();
        }

        private void CloseHamburgerMenu()
        {
            if (HamburgerIsPaneOpen)
            {
                HamburgerIsPaneOpen = false;
            }
        }

        /// <summary>
        /// Matches the exact type only, not subclasses, and returns null when nothing was loaded
        /// for that type.
        /// </summary>
        private IController GetModuleInstance(Type moduleType)
        {
            return _moduleList.FirstOrDefault(z => z.GetType() == moduleType);
        }

        /// <summary>
        /// Finds the menu item whose TargetPageType matches the current screen. IndexOf returns -1
        /// when no item matches, which leaves nothing selected. The options highlight is always
        /// cleared.
        /// </summary>
        private void HighlightCurrentViewMenuItem()
        {
            if (CurrentController == null)
            {
                // No screen in the menu (yet): only the options menu loses its highlight.
                SelectedOptionsIndex = -1;
                return;
            }

            var selectedItem = Menu.FirstOrDefault(x => (x as HamburgerMenuItem).TargetPageType == CurrentController.GetGlyphItem().TargetPageType);
            SelectedIndex = Menu.IndexOf(selectedItem);
            SelectedOptionsIndex = -1;
        }

        /// <summary>
        /// Starts the work and the timer together, then waits for both, so it returns after
        /// whichever takes longer. For example, work of 300 ms with durationMs 2000 ends after
        /// about 2000 ms, and work of 5000 ms ends after about 5000 ms. A work task that fails is
        /// still held for the full delay before its exception is rethrown. If work() throws before
        /// it returns a task, the exception escapes at once.
        /// </summary>
        public static async Task<T> RunWithMinDurationAsync<T>(Func<Task<T>> work, int durationMs)
        {
            var workTask = work();
            var delayTask = Task.Delay(TimeSpan.FromMilliseconds(durationMs));

            await Task.WhenAll(workTask, delayTask); // wait for both

            return await workTask; // get the result from workTask
        }

        /// <summary>
        /// The same minimum-duration wait for work that returns no result.
        /// </summary>
        public static async Task RunWithMinDurationAsync(Func<Task> work, int durationMs)
        {
            Task workTask = work();
            Task delayTask = Task.Delay(TimeSpan.FromMilliseconds(durationMs));

            await Task.WhenAll(workTask, delayTask);
        }
        /// <summary>
        /// Writes two lines per feature: its type and its expiry. The date is computed only when
        /// periodUnitMeasure parses, case-sensitively, as a PeriodUnitMeasure; a PERMANENT measure
        /// shows "Never", and any other text that fails to parse leaves the date empty. One feature
        /// gives the title "New feature enabled on hoist"; two or more give "New features".
        /// </summary>
        private void ShowNewFeaturesDialog(PendingFeatures enabledFeatures)
        {
            StringBuilder newFeatures = new StringBuilder();

            foreach (PendingFeature enabledFeature in enabledFeatures.features)
            {
                var expireDateString = string.Empty;

                if (Enum.TryParse<PeriodUnitMeasure>(enabledFeature.periodUnitMeasure, out var periodUnitMeasure))
                {
                    DateTime dateTime = DigitalTwinManager.GetExpireDate(enabledFeature.quantity, periodUnitMeasure);

                    // Converted to local time before it is formatted as a short date in the
                    // current culture.
                    dateTime = dateTime.ToLocalTime();
                    expireDateString = dateTime.ToShortDateString();
                }

                var expirationDate = enabledFeature.periodUnitMeasure == PeriodUnitMeasure.PERMANENT.ToString() ? "Never" : expireDateString;

                newFeatures.AppendLine("- " + enabledFeature.featureType);
                newFeatures.AppendLine("  Expiration date: " + expirationDate);
            }

            string plural = enabledFeatures.features.Count > 1 ? "s" : string.Empty;
            string title = "New feature" + plural + " enabled on hoist\n";
            InvokeDialogMessage(title, newFeatures.ToString());
        }

        /// <summary>
        /// Runs after each finished identification unless the skip flag was set, and consumes the
        /// flag. Unlike the manual sync, it has no internet check, and its progress dialog is kept
        /// up for at least 1000 ms. Any failure is only logged, and the progress dialog is closed
        /// either way.
        /// </summary>
        private async Task RunDigitalTwinTasksAsync()
        {
            if (_skipCheckingForNewFeatures)
            {
                _skipCheckingForNewFeatures = false;
                return;
            }

            try
            {
                InvokeDialogMessageWithProgress(
                    ButtonText.SyncWithCloud.ToLocalString(),
                    DialogMessage.CheckingForProductUpdatesMessage.ToLocalString()
                );

                PendingFeatures enabledFeatures = await RunWithMinDurationAsync(
                    () => DigitalTwinManager.CheckFeatureUpdatesAsync(_product), 1000);

                if (enabledFeatures?.features?.Count > 0)
                {
                    ShowNewFeaturesDialog(enabledFeatures);
                    // The skip flag makes the next identification return early from this method,
                    // so the reconnect does not loop.
                    await TryConnect(true);
                }
            }
            catch (Exception ex)
            {
                GMLog.Error("Error during Digital Twin tasks", ex);
            }
            finally
            {
                CloseDialogMessageWithProgress();
            }
        }

        /// <summary>
        /// Waits for the firmware resources before it touches the model, so an identification that
        /// arrives early is queued behind that event.
        /// </summary>
        public async void Handle(ProductIdentificationSicEventArgs message)
        {
            await this.FirmwareRessourcesLoaded.Task;

            // An exception here would end the program (async void): the hoist may stop answering while the model is read.
            try
            {
                await HandleIdentificationAsync(message);
            }
            catch (Valtabex.Message.Exceptions.NoResponseException ex)
            {
                // A hoist that stops answering is passed to the core manager, which handles the
                // lost connection.
                CoreManager.Instance.HandleNoConnectionToHoist(false, ex);
            }
            catch (Exception ex)
            {
                GMLog.Error("Updating the main window after the identification failed", ex);
                IsCommunicatingWithHoist = false;
            }
        }

        /// <summary>
        /// A finished identification refreshes the model and then either forces the hoist updates
        /// screen or runs the cloud feature check, never both. The model is reported as updated
        /// after either path. Any other status clears the model. ServiceAssistant is never forced
        /// to switch.
        /// </summary>
        private async Task HandleIdentificationAsync(ProductIdentificationSicEventArgs message)
        {
            if (message.Status == IdentificationStatus.Finished)
            {
                Model.UpdateModel();

                // Forced when the protocol is too old, firmware updates are pending, the settings
                // feature is missing, or the product is not configured.
                bool forceSelectWorkbenchTab = _product.IsHoistProtocolTooOld() || CoreManager.Instance.AnyFirmwareUpdatesPending()
                    || !_product.HasSettingsFeature() || !_product.IsConfigured();

                // The hoist updates tab (Menu[3] of the ServiceTechnician's menu); a menu without it (Default's) stays where it is.
                if (forceSelectWorkbenchTab && ProfileExtensions.GetProfile() != Profile.ServiceAssistant)
                {
                    // Runs synchronously on the UI thread, because this handler may run off it. If
                    // no menu item targets HoistUpdatesController, SwitchView gets null and only
                    // hides the flyout.
                    Menu.Dispatcher.Invoke(() => SwitchView(Menu.OfType<HamburgerMenuItem>().FirstOrDefault(x => x.TargetPageType == typeof(HoistUpdatesController))));
                }
                else
                {
                    await RunDigitalTwinTasksAsync();
                }

                CoreManager.Instance.NotifyModelUpdated(this.GetType());
            }
            else
            {
                ClearModel();
            }
        }

        /// <summary>
        /// Only FirmwareUpdateFinished matters here: it releases the identification handlers that
        /// are waiting.
        /// </summary>
        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
            {
                this.FirmwareRessourcesLoaded.TrySetResult(true);
            }
        }

        private void ClearModel()
        {
            Model.ClearValues();
        }

        internal Task StopDigitalTwinTasksAsync()
        {
            return Task.CompletedTask;
        }

        internal void StartDigitalTwinTasks()
        {
          
        }

        /// <summary>
        /// Asks the dialog listener for a plain message with already localized text.
        /// </summary>
        internal void InvokeDialogMessage(string title, string message)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message));
        }

        internal void InvokeDialogMessage(ButtonText title, DialogMessage message)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message));
        }

        /// <summary>
        /// A null currentValue gives an indeterminate progress dialog. A value gives a determinate
        /// one showing that value.
        /// </summary>
        internal void InvokeDialogMessageWithProgress(string title, string message, double? currentValue = null)
        {
            if (currentValue == null)
            {
                EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.ShowProgress));
            }
            else
            {
                EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.ShowProgressDeterminate, currentValue: (double)currentValue));
            }
        }

        /// <summary>
        /// The same as the string overload, but the title and message are passed as enum values.
        /// </summary>
        internal void InvokeDialogMessageWithProgress(ButtonText title, DialogMessage message, double? currentValue = null)
        {
            if (currentValue == null)
            {
                EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.ShowProgress));
            }
            else
            {
                EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.ShowProgressDeterminate, currentValue: (double)currentValue));
            }
        }

        /// <summary>
        /// Closes only the progress dialog. The empty texts are not shown.
        /// </summary>
        internal void CloseDialogMessageWithProgress()
        {
            EventAggregator.SendMessage(new DialogEventArgs(string.Empty, string.Empty, DialogType.CloseProgress));
        }

        /// <summary>
        /// The dialog can be cancelled, and the command goes with it.
        /// </summary>
        internal void InvokeDialogMessageWithCancel(ButtonText title, DialogMessage message, Action command)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.MessageCancel, command));
        }

        /// <summary>
        /// The bounds go with the request, and the entered text is passed to commandWithInput.
        /// </summary>
        internal void InvokeDialogMessageWithIntInput(ButtonText title, DialogMessage message, Action<string> commandWithInput, int minValue, int maxValue)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.IntegerNumberInput, null, commandWithInput, minValue, maxValue));
        }

        internal void InvokeDialogMessageWithIntInput(string title, string message, Action<string> commandWithInput, int minValue, int maxValue)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.IntegerNumberInput, null, commandWithInput, minValue, maxValue));
        }

        /// <summary>
        /// The message offers a choice, and the command goes with it.
        /// </summary>
        internal void InvokeDialogMessageWithChoice(string title, string message, Action command)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.MessageChoice, command));
        }

        /// <summary>
        /// Sends the general Close type, which differs from CloseProgress.
        /// </summary>
        internal void CloseDialogs()
        {
            EventAggregator.SendMessage(new DialogEventArgs(string.Empty, string.Empty, DialogType.Close));
        }

        /// <summary>
        /// Here the character limit comes before the dialog type in the arguments, unlike in the
        /// other requests.
        /// </summary>
        internal void InvokeDialogMessageWithHoistIdInput(string title, string message, int maxCharCount, Action<string> commandWithInput)
        {
            EventAggregator.SendMessage(new DialogEventArgs(title, message, maxCharCount, DialogType.HoistIdInput, commandWithInput));
        }
    }
}
