using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Identification;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.ModuleHandler.ThirdGen.Identification;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.MpcPlatform.WiFi;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.Utils;
using Valtabex.Message.Exceptions;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using Workbench.Properties;
using ProductType = Valtabex.Message.Enums.ProductType;
using Module = Valtabex.Core.Model.Module;

namespace Workbench.Core.Communication
{
    /// <summary>
    /// The program's one door to the hoist: a facade over Core's static <see cref="ProductHandler"/>.
    /// It opens the COM port of the settings, identifies the hoist (<see cref="Identify"/>), holds the identified
    /// <see cref="Product"/> and tells every controller through the EventAggregator
    /// (<see cref="ProductIdentificationSicEventArgs"/>). The controllers report back with <see cref="NotifyModelUpdated"/>;
    /// when all have, the main window stops showing that it is communicating with the hoist.
    /// </summary>
    public sealed class CoreManager : BindableBase, ICoreManager, IListener<ResourceUpdatesAvailableEventArgs>
    {
        /// <summary>
        /// Lazy's default mode runs the constructor once, even if the first accesses come from
        /// several threads at the same time.
        /// </summary>
        private static readonly Lazy<CoreManager> _instance = new Lazy<CoreManager>(() => new CoreManager());

        private readonly object _identifyLock = new object();
        private readonly object _updatedModelsLock = new object();
        /// <summary>
        /// A set of types, so a controller that reports twice in one identification counts once.
        /// </summary>
        private readonly HashSet<Type> _updatedModels = new HashSet<Type>();
        /// <summary>
        /// Holds one path per module type. A later choice for the same type replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<ModuleType, string> _firmwareFiles = new Dictionary<ModuleType, string>();
        /// <summary>
        /// GetFirmwareVersions replaces the whole dictionary. UploadFirmwareAsync changes a single
        /// entry in place.
        /// </summary>
        private Dictionary<Module, SuperFirmwareVersion> _firmwareVersions = new Dictionary<Module, SuperFirmwareVersion>();
        /// <summary>
        /// CancelCoreOperation swaps this source out. Each operation keeps the token it took when
        /// it started.
        /// </summary>
        private CancellationTokenSource _operationCancellation = new CancellationTokenSource();
        private FirmwareFileManager _firmwareFileManager;
        private string _connectedPort;
        private Product _product;

        private CoreManager()
        {
        }

        public static CoreManager Instance => _instance.Value;

        #region Properties

        /// <summary>The product found by the last identification (null before the first one).</summary>
        public Product Product
        {
            get => _product;
            private set
            {
                if (SetProperty(ref _product, value))
                {
                    // ProductType is derived from the product, so its change is raised together
                    // with the product's.
                    OnPropertyChanged(nameof(ProductType));
                }
            }
        }

        /// <summary>
        /// ICoreManager still names Core's older IProduct, which the current <see cref="Valtabex.Core.Model.Product"/>
        /// does not implement: nothing reads the product through the interface.
        /// </summary>
        IProduct ICoreManager.Product => _product as IProduct;

        /// <summary>The type of the identified product (its Description is the text of the status bar).</summary>
        public ProductType ProductType => _product?.Type ?? ProductType.Unknown;

        /// <summary>The serial ports of this PC (read anew each time).</summary>
        public List<string> AvailablePorts
        {
            get
            {
                try
                {
                    // Distinct drops repeated port names, and the names are sorted ignoring case.
                    // If listing fails, the result is an empty list.
                    return SerialPort.GetPortNames().Distinct().OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();
                }
                catch (Exception e)
                {
                    GMLog.Error("The serial ports could not be listed", e);
                    return new List<string>();
                }
            }
        }

        /// <summary>Whether the COM port to the hoist is open.</summary>
        public bool IsConnected => ProductHandler.Connected;

        /// <summary>The firmware versions read from the modules of the identified product (null: no firmware).</summary>
        public IReadOnlyDictionary<Module, SuperFirmwareVersion> FirmwareVersions => _firmwareVersions;

        #endregion Properties

        #region Connection and identification

        /// <summary>Opens the COM port of the settings (again, if another port is open).</summary>
        public ProductHandler.ConnectResult Connect()
        {
            var port = Settings.Default.ComPort;
            if (string.IsNullOrWhiteSpace(port))
            {
                GMLog.Warn("No COM port is chosen in the settings.");
                return ProductHandler.ConnectResult.NotFound;
            }

            // Ports are compared ignoring case. The same port already open is left as it is.
            if (ProductHandler.Connected && string.Equals(_connectedPort, port, StringComparison.OrdinalIgnoreCase))
            {
                return ProductHandler.ConnectResult.AlreadyOpen;
            }

            // A different open port is closed before the new one is opened.
            if (ProductHandler.Connected)
            {
                Disconnect();
            }

            // The developer tools' connection may hold the port (it opens it on demand): it lets it go first.
            WBMainWindowController.Instance.Connection.Close();

            ProductHandler.ConnectResult result;
            try
            {
                // Any exception becomes ConnectResult.Error, so callers only ever see a result.
                result = ProductHandler.Connect(port);
            }
            catch (Exception e)
            {
                GMLog.Error($"Opening {port} failed", e);
                result = ProductHandler.ConnectResult.Error;
            }

            if (result == ProductHandler.ConnectResult.Connected)
            {
                // _connectedPort is set only on Connected. The AlreadyOpen check depends on that
                // earlier value.
                _connectedPort = port;
                GMLog.Info($"Connected to {port}");
            }
            else
            {
                GMLog.Warn($"Could not connect to {port}: {result}");
            }

            OnPropertyChanged(nameof(IsConnected));
            return result;
        }

        /// <summary>Closes the COM port.</summary>
        public void Disconnect()
        {
            try
            {
                ProductHandler.DisConnect();
            }
            catch (Exception e)
            {
                GMLog.Error("Closing the COM port failed", e);
            }

            // Cleared even when closing failed.
            _connectedPort = null;
            OnPropertyChanged(nameof(IsConnected));
        }

        /// <summary>
        /// Connects on the COM port of the settings and identifies the hoist (Core's full identification), then sends
        /// a <see cref="ProductIdentificationSicEventArgs"/> with the outcome to every listener. Blocks: called off the UI thread.
        /// </summary>
        public void Identify()
        {
            // Identifications run one at a time.
            lock (_identifyLock)
            {
                // Reports from the previous identification are forgotten before this one starts.
                ResetModelUpdates();

                IdentificationStatus status;
                try
                {
                    status = RunIdentification();
                }
                catch (NoResponseException e)
                {
                    GMLog.Error("The hoist stopped answering during the identification", e);
                    status = IdentificationStatus.NoHoist;
                }
                catch (Exception e)
                {
                    GMLog.Error("Identification of the hoist failed", e);
                    Telemetry.TrackException(e);
                    status = IdentificationStatus.Faulted;
                }

                // Sent for every outcome, so screens learn of a failure too.
                SendIdentificationStatus(status);

                // On failure, no controller reports back, so the communication flag is cleared
                // here. On success, NotifyModelUpdated clears it once every screen has reported.
                if (status != IdentificationStatus.Finished)
                {
                    ShowNoConnectionNotification();
                    EndCommunication();
                }
            }
        }

        /// <summary>ICoreManager: identifies the hoist.</summary>
        public void IdentifyCoreProduct()
        {
            Identify();
        }

        private IdentificationStatus RunIdentification()
        {
            var connectResult = Connect();
            // AlreadyOpen counts as connected.
            if (connectResult != ProductHandler.ConnectResult.Connected && connectResult != ProductHandler.ConnectResult.AlreadyOpen)
            {
                // The earlier product is not kept when no port opens.
                Product = null;
                return IdentificationStatus.NoHoist;
            }

            GMLog.Info($"Identifying the hoist on {_connectedPort}");
            IdentificationResult result = ProductHandler.Identify(IdentificationType.Full);
            // Product is set from the result for every outcome, before the outcome is checked.
            Product = result.Product;

            switch (result.Outcome)
            {
                case IdentificationOutcome.ProductFound:
                    GMLog.Info($"Identified {Product}");
                    if (result.FoundAnyModuleErrors)
                    {
                        GMLog.Warn("The hoist reported module errors during identification.");
                    }

                    // GetFirmwareVersions rethrows NoResponseException, and Identify turns it into
                    // NoHoist.
                    GetFirmwareVersions();
                    return IdentificationStatus.Finished;

                case IdentificationOutcome.NoProductFound:
                    GMLog.Warn("No hoist was found.");
                    return IdentificationStatus.NoHoist;

                default:
                    GMLog.Error("Identification of the hoist ended in an error", result.EncounteredError);
                    // A NoResponseException carried inside the result also counts as NoHoist.
                    return result.EncounteredError is NoResponseException
                        ? IdentificationStatus.NoHoist
                        : IdentificationStatus.Faulted;
            }
        }

        private void SendIdentificationStatus(IdentificationStatus status)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(new ProductIdentificationSicEventArgs(status));
        }

        /// <summary>
        /// A controller (or the main window) has filled its model after an identification. When every screen that listens
        /// for the identification has reported, the communication with the hoist is over: the current screen polls again.
        /// </summary>
        public void NotifyModelUpdated(Type modelType)
        {
            if (modelType == null)
            {
                return;
            }

            // Counted outside the lock: it reads the menu on the UI thread.
            var expected = GetExpectedModelUpdates();
            bool allUpdated;
            lock (_updatedModelsLock)
            {
                _updatedModels.Add(modelType);
                // Uses >= so that reports beyond the capped expectation still end the
                // communication. Each further report ends it again and restarts polling.
                allUpdated = _updatedModels.Count >= expected;
            }

            GMLog.Debug("Model updated: {Type}", modelType.Name);

            if (allUpdated)
            {
                EndCommunication();
                // StartPolling runs on the UI thread. CurrentController may be null.
                RunOnUiThread(() => WBMainWindowController.Instance.CurrentController?.StartPolling());
            }
        }

        /// <summary>
        /// The number of reports that end a communication: the main window plus each screen of the menu that listens for
        /// the identification, but no more than the profile counts (ProfileExtensions.GetControllerCount, its screens) and the main window.
        /// </summary>
        private int GetExpectedModelUpdates()
        {
            // The main window always counts as one reporter.
            var reporters = 1; // WBMainWindowController
            // RunOnUiThread runs the action inline or through Invoke, so reporters is final once
            // it returns.
            RunOnUiThread(() =>
            {
                // Page types are counted once each, the same way _updatedModels counts types. Two
                // menu items for the same screen count as one.
                reporters += WBMainWindowController.Instance.Menu
                    .OfType<MahApps.Metro.Controls.HamburgerMenuItem>()
                    .Select(x => x.TargetPageType)
                    .Where(x => x != null && typeof(IListener<ProductIdentificationSicEventArgs>).IsAssignableFrom(x))
                    .Distinct()
                    .Count();
            });

            // Example: 4 listening screens and a controller count of 2 give Min(5, 3) = 3. The
            // result is never below 1.
            return Math.Max(1, Math.Min(reporters, ProfileExtensions.GetControllerCount() + 1));
        }

        private void ResetModelUpdates()
        {
            lock (_updatedModelsLock)
            {
                _updatedModels.Clear();
            }
        }

        private static void EndCommunication()
        {
            WBMainWindowController.Instance.IsCommunicatingWithHoist = false;
        }

        /// <summary>
        /// The hoist stopped answering during an action: the port is closed (a retry opens it again), the screens are
        /// told that there is no hoist, and the user is told (a dialog, or the notification with Retry and Settings).
        /// </summary>
        public void HandleNoConnectionToHoist(bool showDialog, Exception exception)
        {
            GMLog.Error("The connection to the hoist was lost", exception);

            // Controller tasks stop before the port closes. The screens are then told there is no
            // hoist.
            WBMainWindowController.Instance.StopAllControllerTasks();
            Disconnect();
            SendIdentificationStatus(IdentificationStatus.NoHoist);
            EndCommunication();

            if (showDialog)
            {
                WBMainWindowController.Instance.InvokeDialogMessage(TextLabel.HoistConnection.ToLocalString(), NoConnectionMessage);
            }
            else
            {
                ShowNoConnectionNotification();
            }
        }

        private string NoConnectionMessage
        {
            get
            {
                var port = Settings.Default.ComPort;
                return string.IsNullOrWhiteSpace(port)
                    ? $"{TextLabel.HoistConnection.ToLocalString()}: {TextLabel.NotAvailable.ToLocalString()}"
                    : $"{TextLabel.HoistConnection.ToLocalString()} ({port}): {TextLabel.NotAvailable.ToLocalString()}";
            }
        }

        private void ShowNoConnectionNotification()
        {
            NoConnectionMessage.ShowNotificationFlyout(false, NotificationStatus.Error, ButtonText.Retry, ButtonText.Settings);
        }

        /// <summary>Cancels the long operation running (a firmware upload between two modules).</summary>
        public void CancelCoreOperation()
        {
            GMLog.Info("The user cancelled the running operation.");
            // The source is swapped out atomically before it is cancelled. Operations started
            // afterwards get a fresh, uncancelled token.
            var cancellation = Interlocked.Exchange(ref _operationCancellation, new CancellationTokenSource());
            cancellation.Cancel();
            cancellation.Dispose();
        }

        #endregion Connection and identification

        #region Product information

        public ProductInfo GetProductInfo()
        {
            // Without a product, the result is ProductInfo(0, 0).
            return _product?.GetProductInfo() ?? new ProductInfo(0, 0);
        }

        /// <summary>The safe working load of the hoist in kg (0 when the hoist has no settings feature).</summary>
        public ushort GetHoistSwlKg()
        {
            if (_product == null)
            {
                return 0;
            }

            // The first settings feature found wins, checked in the order ThirdGen, Mpc, Sc.
            HoistSettings? settings = null;
            if (_product.HasFeature<ISettingsThirdGen>())
            {
                settings = _product.GetFeature<ISettingsThirdGen>().GetHoistSettings();
            }
            else if (_product.HasFeature<ISettingsMpc>())
            {
                settings = _product.GetFeature<ISettingsMpc>().GetHoistSettings();
            }
            else if (_product.HasFeature<ISettingsSc>())
            {
                settings = _product.GetFeature<ISettingsSc>().GetHoistSettings();
            }

            return settings?.SwlKg ?? 0;
        }

        /// <summary>The hoist's clock.</summary>
        public DateTime GetHoistDateTime()
        {
            if (_product != null)
            {
                if (_product.HasFeature<ISettingsThirdGen>())
                {
                    return _product.GetFeature<ISettingsThirdGen>().GetHoistDateTime();
                }

                if (_product.HasFeature<ISettingsMpc>())
                {
                    return _product.GetFeature<ISettingsMpc>().GetHoistDateTime();
                }

                if (_product.HasFeature<ISettingsSc>())
                {
                    return _product.GetFeature<ISettingsSc>().GetHoistDateTime();
                }
            }

            // Also thrown when no product is identified.
            throw new InvalidOperationException("The hoist has no clock to read.");
        }

        /// <summary>The hoist type a Gen3 parameter file describes (parameter 52: lift type 1, 54: lift type 3), as the hoist's
        /// label names it (the description of the type; the configure dialog compares the typed label with it).</summary>
        public ProductType GetProductType(int hw, int sizetype)
        {
            switch ((LiftType1)hw)
            {
                case LiftType1.GH1:
                    // A GH1 is told apart only by a size type equal to GH1F or GHQ. Any other size
                    // type gives plain GH1.
                    return sizetype == (int)LiftType3.GH1F ? ProductType.GH1F : sizetype == (int)LiftType3.GHQ ? ProductType.GH1Q : ProductType.GH1;
                case LiftType1.GH3:
                    return ProductType.GH3;
                // Integer division: any size type from 200 to 299 is a twin. For example, 210 /
                // 100 = 2 gives GH3Twin, while 110 gives GH3Plus.
                case LiftType1.GH3Plus:
                    return sizetype / 100 == 2 ? ProductType.GH3Twin : ProductType.GH3Plus;   // two straps
                case LiftType1.GHZ:
                    return ProductType.GHZ;
                case LiftType1.GL5:
                    return ProductType.GL5;
                case LiftType1.GLS5:
                    return ProductType.GLS5;
                default:
                    return ProductType.Unknown;
            }
        }

        #endregion Product information

        #region Firmware

        /// <summary>Reads the firmware version of each module of the identified product (they are compared with the repository).</summary>
        public void GetFirmwareVersions()
        {
            // The versions are built in a new dictionary and swapped in at the end. If
            // NoResponseException escapes, the earlier versions stay.
            var versions = new Dictionary<Module, SuperFirmwareVersion>();
            if (_product != null)
            {
                foreach (var module in _product.Modules)
                {
                    try
                    {
                        // A module missing its firmware is stored as null.
                        // AnyFirmwareUpdatesPending counts null as an update pending.
                        versions[module] = module.HasError<ThirdGenMissingFirmwareError>() ? null : module.GetFirmwareVersion();
                    }
                    catch (NoResponseException)
                    {
                        // No answer propagates to the caller. Other read failures leave the module
                        // out, so the device manager shows "-" and update checks skip it.
                        throw;
                    }
                    catch (Exception e)
                    {
                        GMLog.Error($"The firmware version of {module.GetType().Name} could not be read", e);
                    }
                }
            }

            _firmwareVersions = versions;
        }

        /// <summary>Whether the local firmware repository holds a newer firmware for any module of the hoist.</summary>
        public bool AnyFirmwareUpdatesPending()
        {
            if (_product == null)
            {
                return false;
            }

            var repository = GetFirmwareFileManager();
            foreach (var entry in _firmwareVersions)
            {
                var platform = GetFirmwarePlatform(entry.Key);
                // A module is skipped if it has no platform, its platform has no repository file,
                // or the file has no version.
                var file = platform == null ? null : repository.Files.FirstOrDefault(x => x.Platform == platform.Value);
                if (file?.Version == null)
                {
                    continue;
                }

                try
                {
                    // The check stops at the first module found behind the repository.
                    if (entry.Value == null || SuperFirmwareVersion.IsNewerFirmwareAvailable(entry.Value, file.Version))
                    {
                        GMLog.Info($"Firmware update pending for {entry.Key.GetType().Name}: {file.Filename}");
                        return true;
                    }
                }
                catch (ArgumentNullException)
                {
                    // The versions are of different kinds (ThirdGen number vs MPC version): not comparable.
                }
            }

            return false;
        }

        /// <summary>Chooses the firmware file to upload to the modules of a type (UploadFirmwareAsync).</summary>
        public void AddFirmwareProperty(string filePath, ModuleType moduleToUpdate)
        {
            // A blank or missing path throws before anything is stored.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                throw new FileNotFoundException("The firmware file does not exist.", filePath);
            }

            _firmwareFiles[moduleToUpdate] = filePath;
        }

        /// <summary>Uploads the firmware chosen with AddFirmwareProperty to the module only (also when it is not newer).</summary>
        public async Task UploadFirmwareAsync(Module module)
        {
            if (module == null)
            {
                throw new ArgumentNullException(nameof(module));
            }

            // AddFirmwareProperty must have been called for the module's type first.
            if (!_firmwareFiles.TryGetValue(module.GetModuleType(), out var path))
            {
                throw new InvalidOperationException($"No firmware file is chosen for {module.GetModuleType()}.");
            }

            if (!IsConnected)
            {
                // GHxConnectionManager.Open let go of the link for a developer or PTA screen: connect and identify again.
                await WBMainWindowController.Instance.TryConnect();
            }

            // The screen may hold the module of an earlier identification: the one of the product identified now.
            module = _product?.Modules.FirstOrDefault(x => x.GetModuleType() == module.GetModuleType())
                ?? throw new InvalidOperationException($"The hoist has no {module.GetModuleType()}.");
            // A module without a firmware platform throws before anything is read or written.
            var platform = GetFirmwarePlatform(module)
                ?? throw new NotSupportedException($"{module.GetType().Name} takes no firmware upload.");

            // The token is taken now, so CancelCoreOperation from here on reaches this upload. If
            // the token is already cancelled, Task.Run does not start the work.
            var token = _operationCancellation.Token;
            await Task.Run(() =>
            {
                // The image is read and checked inside the task. A file meant for another module
                // type throws InvalidDataException before anything is written.
                var bytes = ReadFirmwareImage(path);
                var container = new FirmwareContainer(ReadFirmwareVersion(bytes, platform, module.GetModuleType()), bytes);
                // A ThirdGen module on a Gen3 lift is written directly. Every other module goes
                // through Core's bundle upgrade with force set.
                if (module is ThirdGenModule thirdGen && _product.LiftGeneration == LiftGeneration.Gen3)
                {
                    // Core's upgrade handler writes every module of the platform: this one only, in the bootloader as there.
                    _product.EnterBootloaderThirdGen();
                    try
                    {
                        // The version read at identification is passed as the starting version, or
                        // null if none was read.
                        thirdGen.UploadFirmware(container, FirmwareVersions.TryGetValue(module, out var from) ? from : null, (sender, e) => ReportFirmwareProgress(e, token));
                    }
                    finally
                    {
                        // The bootloader is left in finally, even when the upload throws or is
                        // cancelled.
                        _product.ExitBooloaderThirdGen();
                    }
                }
                else
                {
                    // force is true, so an equal or older version is still written.
                    UpgradeFirmware(new Dictionary<FirmwarePlatform, FirmwareContainer> { { platform, container } }, true, token);
                }

                // The device manager shows the version the module has now.
                _firmwareVersions[module] = module.GetFirmwareVersion();
            }, token);
        }

        /// <summary>
        /// Brings every module of the hoist up to the firmware of the local repository (only modules with an older
        /// firmware are written), with a progress dialog, then identifies the hoist again.
        /// </summary>
        public async void UploadFirmwareBulkAsync(FirmwareFileManager _localRepoManager)
        {
            // A null repository falls back to the cached one.
            var repository = _localRepoManager ?? GetFirmwareFileManager();
            var token = _operationCancellation.Token;
            var main = WBMainWindowController.Instance;

            try
            {
                if (!IsConnected)
                {
                    // GHxConnectionManager.Open let go of the link for a developer or PTA screen: connect and identify again.
                    await main.TryConnect();
                }

                // The flag is set and controller tasks are stopped before the dialog opens, so no
                // screen polls during the upload.
                main.IsCommunicatingWithHoist = true;
                main.StopAllControllerTasks();
                main.InvokeDialogMessageWithProgress(TextLabel.Updates.ToLocalString(), TextLabel.FirmwareVersion.ToLocalString());

                await Task.Run(() =>
                {
                    var bundle = new Dictionary<FirmwarePlatform, FirmwareContainer>();
                    foreach (var file in repository.Files)
                    {
                        var path = repository.GetLocalFirmwareFilePath(file.Platform);
                        if (!File.Exists(path))
                        {
                            GMLog.Warn($"Firmware file missing: {path}");
                            continue;
                        }

                        // The version comes from the repository list, not from the image, unlike a
                        // single-module upload.
                        bundle[file.Platform] = new FirmwareContainer(file.Version, ReadFirmwareImage(path));
                    }

                    // force is false, so only modules with older firmware are written.
                    UpgradeFirmware(bundle, false, token);
                }, token);

                main.CloseDialogMessageWithProgress();
                Telemetry.TrackEvent("Firmware bulk update");
                // TryConnect identifies the hoist again, which reads the new versions.
                await main.TryConnect();
            }
            catch (OperationCanceledException)
            {
                // A cancel closes the dialog without identifying again. The communication flag is
                // cleared here.
                main.CloseDialogMessageWithProgress();
                EndCommunication();
            }
            catch (NoResponseException e)
            {
                main.CloseDialogMessageWithProgress();
                // The port is closed, the screens are told there is no hoist, and the notification
                // is shown.
                HandleNoConnectionToHoist(false, e);
            }
            catch (Exception e)
            {
                GMLog.Error("The firmware update failed", e);
                Telemetry.TrackException(e);
                main.CloseDialogMessageWithProgress();
                // Any other failure is shown to the user with its exception message.
                main.InvokeDialogMessage(TextLabel.Updates.ToLocalString(), e.Message);
                EndCommunication();
            }
        }

        private void UpgradeFirmware(Dictionary<FirmwarePlatform, FirmwareContainer> bundle, bool force, CancellationToken token)
        {
            if (_product == null)
            {
                throw new InvalidOperationException("No hoist is identified.");
            }

            token.ThrowIfCancellationRequested();
            // The same floor lifter test as GetFirmwarePlatform, so the bundle keys match.
            var floorLifter = _product.HasModule<FloorLifterMotorsafety>() || _product.IsFloorLifter();

            _product.UpgradeFirmware(bundle, (sender, e) => ReportFirmwareProgress(e, token), force, false, _product, false, floorLifter);
        }

        private static void ReportFirmwareProgress(FirmwareUpgradeEventArgs e, CancellationToken token)
        {
            GMLog.Debug("Firmware {Module}: {Status} {Progress}%", e.Module?.GetType().Name, e.Status, e.ProgressPercent);

            if (e.Status == FirmwareUpgradeStatus.Uploading || e.Status == FirmwareUpgradeStatus.UploadStarted)
            {
                // Math.Round rounds halves to even, so 42.5 shows as 42.
                WBMainWindowController.Instance.InvokeDialogMessageWithProgress(
                    TextLabel.Updates.ToLocalString(),
                    $"{e.Module?.GetType().Name}:",
                    Math.Round(e.ProgressPercent));
            }

            // In this method the token is checked only when a module is done or needs no upgrade.
            if (e.Status == FirmwareUpgradeStatus.UploadFinished || e.Status == FirmwareUpgradeStatus.UpgradeNotNeeded)
            {
                // A module is done: the user may stop here.
                token.ThrowIfCancellationRequested();
            }
        }

        private static byte[] ReadFirmwareImage(string path)
        {
            // A .hex file is parsed and its values are ordered by key. Any other extension is read
            // as raw bytes.
            if (string.Equals(Path.GetExtension(path), ".hex", StringComparison.OrdinalIgnoreCase))
            {
                return Valtabex.Core.Utils.HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
            }

            return File.ReadAllBytes(path);
        }

        private static SuperFirmwareVersion ReadFirmwareVersion(byte[] image, FirmwarePlatform platform, ModuleType moduleType)
        {
            switch (platform)
            {
                // MPC-family platforms read their version by platform. Every other platform needs
                // an integer version that is compatible with the module type.
                case FirmwarePlatform.HoistMpc:
                case FirmwarePlatform.HoistMd:
                case FirmwarePlatform.HoistWiFi:
                case FirmwarePlatform.HoistSc:
                    return new SuperFirmwareVersion(Valtabex.Core.Utils.HexFileManager.ExtractFirmwareVersionMpc(image, platform));
                default:
                    // As the PTA wizard: a file whose version names another kind of module is no image for this one.
                    return int.TryParse(Valtabex.Core.Utils.HexFileManager.ExtractFirmwareVersion(image), out var version)
                        && HexFileManager.GetCompatibleModules(version)?.Contains(moduleType) == true
                        ? new SuperFirmwareVersion(version)
                        : throw new InvalidDataException($"The file is no firmware image for {moduleType}.");
            }
        }

        /// <summary>The firmware platform of a module, as Core's upgrade handlers key the firmware bundle.</summary>
        private FirmwarePlatform? GetFirmwarePlatform(Module module)
        {
            // Decides whether the leader motor safety and aux modules take the floor lifter
            // platforms.
            var floorLifter = _product != null && (_product.HasModule<FloorLifterMotorsafety>() || _product.IsFloorLifter());

            switch (module)
            {
                case FloorLifterMotorsafety _:
                    return FirmwarePlatform.FloorLifterMotorSafety;
                case FloorLifterAuxModule _:
                    return FirmwarePlatform.FloorLifterAux;
                case LeaderMotorsafety1 _:
                    return floorLifter ? FirmwarePlatform.FloorLifterMotorSafety : FirmwarePlatform.HoistMotorSafety;
                case LeaderMotorsafety2 _:
                case FollowerMotorsafety1 _:
                case FollowerMotorsafety2 _:
                    return FirmwarePlatform.HoistMotorSafety;
                case LeaderAuxModule _:
                    return floorLifter ? FirmwarePlatform.FloorLifterAux : FirmwarePlatform.HoistAux;
                case FollowerAuxModule _:
                    return FirmwarePlatform.HoistAux;
                case LeaderCommModule _:
                case FollowerCommModule _:
                    return FirmwarePlatform.HoistComm;
                case HandControlV2 _:
                    return FirmwarePlatform.HoistHcV2;
                case HandControlV1 _:
                    // A V1 hand control takes HoistHc on an Mpc lift and HoistHcV1 on any other
                    // lift.
                    return _product != null && _product.LiftGeneration == LiftGeneration.Mpc
                        ? FirmwarePlatform.HoistHc
                        : FirmwarePlatform.HoistHcV1;
                case MpcBase _:
                    return FirmwarePlatform.HoistMpc;
                case Md _:
                    return FirmwarePlatform.HoistMd;
                case WiFi _:
                    return FirmwarePlatform.HoistWiFi;
                case ScGenModule _:
                    return FirmwarePlatform.HoistSc;
                default:
                    // null means no upload: AnyFirmwareUpdatesPending skips the module, and
                    // UploadFirmwareAsync throws NotSupportedException.
                    return null;
            }
        }

        private FirmwareFileManager GetFirmwareFileManager()
        {
            // Created on first use. Handle replaces it when the repository changes.
            return _firmwareFileManager ?? (_firmwareFileManager = new FirmwareFileManager());
        }

        /// <summary>The local firmware repository changed: read it again.</summary>
        public void Handle(ResourceUpdatesAvailableEventArgs message)
        {
            if (message.ResourceUpdateStatus == ResourceUpdateStatus.FirmwareUpdateFinished)
            {
                try
                {
                    // If reading fails, the earlier manager stays in use.
                    _firmwareFileManager = new FirmwareFileManager();
                }
                catch (Exception e)
                {
                    GMLog.Error("The local firmware repository could not be read", e);
                }
            }
        }

        #endregion Firmware

        private static void RunOnUiThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            // With no Application, or when already on the UI thread, the action runs inline.
            // Otherwise Invoke blocks until the action has run.
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
