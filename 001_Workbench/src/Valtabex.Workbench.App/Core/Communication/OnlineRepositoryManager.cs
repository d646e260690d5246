/*
 * Checks an Azure Blob Storage container for newer versions of four resource index files
 * (firmware, settings, MPC settings and error descriptions) and hands each changed index to the
 * matching file manager. SynchronizeWithOnlineRepo stores the four managers and then runs
 * CheckForNewResourceFilesAsync. That method tests connectivity, calls FetchIndexFileAsync once
 * per resource type in a fixed order, and records the check time. FetchIndexFileAsync asks
 * CheckIfPendingChanges whether the remote index differs from the local file or the stored ETag.
 * If it does, the index is downloaded to the temp folder, CompareIndexFile passes it to the
 * manager along with this instance, and the new ETag is saved. Progress goes out through
 * OnlineSynchronizationEventHandler, and a resource refresh runs on its own STA thread when any
 * type has pending changes.
 */
using Azure;
using Azure.Storage.Blobs;
using Valtabex.SettingsManager.FileModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Workbench.Controllers;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Helpers;
using Workbench.Model;
using Workbench.Properties;
using Environment = System.Environment;

namespace Workbench.Core.Communication
{
    public class OnlineRepositoryManager
    {
        #region Azure Storage Connection Strings

        private static readonly string _sicRelease =
            "DefaultEndpointsProtocol=https;AccountName=<storage-account>;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net";

        private static readonly string _sicDevelop =
            "DefaultEndpointsProtocol=https;AccountName=<storage-account>;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net";

        /// <summary>
        /// Fallback returned by GetStorageConnectionString when the AzureConnectionString app
        /// setting is missing or empty.
        /// </summary>
        private static readonly string _storageConnectionString = _sicRelease;

        /// <summary>
        /// Index files and individual resource files are all read from this one container, under
        /// blob names of the form "directory/filename".
        /// </summary>
        private static readonly string blobContainerName = "hoist-data";
        #endregion

        /// <summary>
        /// The four manager fields are set by SynchronizeWithOnlineRepo and set to null by
        /// CompareIndexFile after their one comparison. Calling CheckForNewResourceFilesAsync
        /// without a prior SynchronizeWithOnlineRepo therefore reaches a null manager for any type
        /// whose index has changed, and FetchIndexFileAsync reports that as a failed fetch.
        /// </summary>
        private SettingsFileManager _settingsFileManager;
        private MpcSettingsFileManager _mpcSettingsFileManager;
        private FirmwareFileManager _firmwareManager;
        private ErrorDescriptionsFileManager _errorDescriptionsFileManager;

       
        public OnlineRepositoryManager()
        {
        }

        /// <summary>
        /// Raised by InvokeOnlineSynchronizationEvent with the step just reached and its result,
        /// e.g. GoOnline with InProgress, then FinishedSuccess or FinishedFail.
        /// </summary>
        public virtual event OnlineSynchronizationEventHandler OnlineSynchronizationEventHandler;

        /// <summary>
        /// The managers must be stored before the check starts, because CompareIndexFile reads
        /// them. The argument of CheckForNewResourceFilesAsync is never read, so null is passed.
        /// </summary>
        public virtual async Task SynchronizeWithOnlineRepo(SettingsFileManager settingsFileManager, 
            MpcSettingsFileManager mpcSettingsFileManager, FirmwareFileManager firmwareManager, 
            ErrorDescriptionsFileManager errorDescriptionsFileManager)
        {
            _settingsFileManager = settingsFileManager;
            _mpcSettingsFileManager = mpcSettingsFileManager;
            _firmwareManager = firmwareManager;
            _errorDescriptionsFileManager = errorDescriptionsFileManager;
            await CheckForNewResourceFilesAsync(null);
        }

       

        /// <summary>
        /// Each pending flag becomes true only when that type's index changed and its manager
        /// reported pending changes. Types without pending changes get a finished message right
        /// away, and if any type is pending the refresh command runs once.
        /// </summary>
        public async Task CheckForNewResourceFilesAsync(object o)
        {
            // When there is no connection the flags stay false, so all four finished messages are
            // still sent below.
            var pendingFirmwareFiles = false;
            var pendingSettingsFiles = false;
            var pendingMpcSettingsFiles = false;
            var pendingErrorDescriptionsFiles = false;

            try
            {
                if (await ConnectivityHelper.CheckForInternetConnectionAsync(3000))
                {
                    NotificationFlyoutExtension.ShowNotificationFlyout(
                        NotificationMessage.Refreshing.ToLocalString(), 
                        true,
                        NotificationStatus.Default,
                        new ButtonText[1]
                    );
                    InvokeOnlineSynchronizationEvent(SynchronizationStep.GoOnline,
                        ProgressIndication.InProgress
                        );

                    // Each fetch is awaited before the next, so the four types are checked one
                    // after another in this order.
                    pendingFirmwareFiles = await FetchIndexFileAsync(ResourceType.FirmwareResource);
                    pendingSettingsFiles = await FetchIndexFileAsync(ResourceType.SettingsResource);
                    pendingMpcSettingsFiles = await FetchIndexFileAsync(ResourceType.MpcSettingsResource);
                    pendingErrorDescriptionsFiles = await FetchIndexFileAsync(ResourceType.ErrorDescriptionsResource);
                    // The timestamp is written and saved only on the online path, including when
                    // individual fetches reported a failure.
                    Settings.Default.LatestCheckTimeStamp = DateTime.Now;
                
                    Settings.Default.Save();
                }
                else
                {
                    NotificationFlyoutExtension.ShowNotificationFlyout(
                        NotificationMessage.NoInternetConnection.ToLocalString(),
                        false,
                        NotificationStatus.Error,
                        new ButtonText[1]
                        );

                    InvokeOnlineSynchronizationEvent(SynchronizationStep.GoOnline,
                        ProgressIndication.FinishedFail
                        );
                }

                // Types with pending changes send no finished message here.
                if (pendingFirmwareFiles == false)
                {
                        WBMainWindowController.Instance.EventAggregator.SendMessage(
                            new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.FirmwareUpdateFinished));
                }
                if (pendingSettingsFiles == false)
                {
                        WBMainWindowController.Instance.EventAggregator.SendMessage(
                            new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.SettingsUpdateFinished));
                }
                if (pendingMpcSettingsFiles == false)
                {
                        WBMainWindowController.Instance.EventAggregator.SendMessage(
                            new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.MpcSettingsUpdateFinished));
                }
                if (pendingErrorDescriptionsFiles == false)
                {
                        WBMainWindowController.Instance.EventAggregator.SendMessage(
                            new ResourceUpdatesAvailableEventArgs(ResourceUpdateStatus.ErrorDescriptionsUpdateFinished));
                }

                // The flags are plain bools that are already computed, so the non-short-circuit |
                // gives the same result as ||. For example, if only the settings flag is true, the
                // refresh runs once.
                if (pendingFirmwareFiles | 
                    pendingSettingsFiles | 
                    pendingMpcSettingsFiles | 
                    pendingErrorDescriptionsFiles)
                {
                    // The refresh command is executed on a new thread that is not awaited. This
                    // method then records its telemetry event without waiting for the refresh to
                    // end.
                    var t = new Thread(() =>
                    {
                        WBMainWindowController.Instance.RefreshResourcesCommand.Execute(new object());
                    });

                    // The apartment state has to be set before Start, because Thread throws if it
                    // is changed on a started thread. As a background thread it does not keep the
                    // process alive at exit.
                    t.SetApartmentState(ApartmentState.STA);
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (IOException e)
            {
                // Only IOException is handled here, and in that case the method returns before the
                // telemetry event. Any other exception propagates to the caller.
                GMLog.Error("Check ressource files failed", e);
                return;
            }

            // Reached after both the online and the offline path when no IOException occurred.
            Telemetry.TrackEvent("Completed online resource check");
        }


        /// <summary>
        /// Downloads the blob "file.Directory/file.Filename" into the caller's stream, creating a
        /// new service client on every call. Download errors are logged and tracked but not
        /// rethrown, so the caller only sees the stream as the download left it.
        /// </summary>
        internal void DownloadFile(IFileModel file, MemoryStream stream)
        {
            // The resolved type is used only in the log message.
            var resourceType = ResourceTypeHelper.GetTypeOfFile(ResourceType.UnknownResource, file);

            GMLog.Info($"Synchronizing file '{file.Filename}' of type '{resourceType}' into local directory '{file.Directory}'");

            if (!string.IsNullOrEmpty(GetStorageConnectionString()))
            {
                try
                {
                    var blobServClient = new BlobServiceClient(GetStorageConnectionString());
                    var container = blobServClient.GetBlobContainerClient(blobContainerName);

                    // Blob paths always use "/" as the separator, whatever the local platform
                    // uses.
                    var blobClient = container.GetBlobClient(file.Directory + "/" + file.Filename);
                    blobClient.DownloadTo(stream);
                }
                catch (Exception e)
                {
                    GMLog.Error("Unhandled exception caught while downloading", e);
                    Telemetry.TrackException(e);
                }
            }
            else
            {
                GMLog.Error("Could not parse string for blob connection nor connect to Azure storage.");
            }
        }

        /// <summary>
        /// Firmware and settings indexes are deserialized here into typed lists and passed to
        /// CompareWithRemote. MPC settings and error descriptions pass only the temp path to
        /// CompareWithRemoteSpecial. Any other type leaves the result false.
        /// </summary>
        private bool CompareIndexFile(ResourceType resourceType, string temporaryRemoteIndexPath)
        {
            var isPendingChanges = false;
            try
            {
                // compare local version of index files to temporary
                switch (resourceType)
                {
                    case ResourceType.FirmwareResource:
                        {
                            // The downloaded index is expected to be a JSON array of firmware file
                            // models. A JSON error is not an IOException, so it propagates to
                            // FetchIndexFileAsync.
                            var json = File.ReadAllText(temporaryRemoteIndexPath);
                            var remoteFileCollection =
                                JsonConvert.DeserializeObject<List<FirmwareFileModel>>(json);

                            isPendingChanges = _firmwareManager.CompareWithRemote(remoteFileCollection,
                                this, temporaryRemoteIndexPath);
                            // Clearing the manager means a second comparison of the same type in
                            // one sync would hit a null reference, and that is not caught by the
                            // IOException handler here.
                            _firmwareManager = null;
                        }
                        break;
                    case ResourceType.SettingsResource:
                        {
                            var json = File.ReadAllText(temporaryRemoteIndexPath);
                            var remoteFileCollection =
                                JsonConvert.DeserializeObject<List<SettingsFileModel>>(json);

                            isPendingChanges = _settingsFileManager.CompareWithRemote(remoteFileCollection,
                                this, temporaryRemoteIndexPath);
                            _settingsFileManager = null;
                        }
                        break;
                    case ResourceType.MpcSettingsResource:
                        {
                            isPendingChanges = _mpcSettingsFileManager.CompareWithRemoteSpecial(
                                this, temporaryRemoteIndexPath);
                            _mpcSettingsFileManager = null;
                        }
                        break;
                    case ResourceType.ErrorDescriptionsResource:
                        {
                            isPendingChanges = _errorDescriptionsFileManager.CompareWithRemoteSpecial(
                                this, temporaryRemoteIndexPath);
                            _errorDescriptionsFileManager = null;
                        }
                        break;
                }
            }
            catch (IOException e)
            {
                // An IOException during comparison is logged and yields false, so the caller still
                // treats the fetch as successful.
                GMLog.Error("Failure on comparing index files", e);
            }

            return isPendingChanges;
        }

        /// <summary>
        /// The app setting takes priority. The built-in string is used only when the setting is
        /// absent or empty, so the result is never empty.
        /// </summary>
        private string GetStorageConnectionString()
        {
            var azureConnectionString =
                ConfigurationManager.AppSettings.Get("AzureConnectionString");
            if (string.IsNullOrEmpty(azureConnectionString))
            {
                azureConnectionString = _storageConnectionString;
            }

            return azureConnectionString;
        }

        /// <summary>
        /// Returns true only when the remote index is reachable, differs from the local state, was
        /// downloaded, and its manager reported pending changes. Every other path returns false.
        /// </summary>
        private async Task<bool> FetchIndexFileAsync(ResourceType fileType)
        {
            var isPendingChanges = false;

            // Path.GetTempPath ends with a directory separator, so appending the file name yields
            // a path directly inside the temp folder.
            var temporaryRemoteIndexPath = Path.GetTempPath() + ResourceTypeHelper.GetFileName(fileType);

            if (!string.IsNullOrEmpty(GetStorageConnectionString()))
            {
                var blobServClient = new BlobServiceClient(GetStorageConnectionString());
                var container = blobServClient.GetBlobContainerClient(blobContainerName);

                // Get a reference to the blob
                var containerPath = ResourceTypeHelper.GetDirectoryName(fileType)
                    + "/"
                    + ResourceTypeHelper.GetFileName(fileType);

                var blobClient = container.GetBlobClient(containerPath);

                // If the properties request fails, nothing is downloaded, no ETag is saved and
                // false is returned.
                if (await CheckIfOnlineUpdatesAsync(blobClient))
                {
                    GMLog.Info($"Connection established with AzureStorage for resource type '{fileType}'");

                    // get remote file etag as string
                    var blobClientEtag = blobClient.GetProperties().Value.ETag.ToString();

                    if (CheckIfPendingChanges(blobClient, fileType, blobClientEtag))
                    {
                        try
                        {
                            // Dowload file data
                            Directory.CreateDirectory(Path.GetDirectoryName(temporaryRemoteIndexPath));
                            blobClient.DownloadTo(temporaryRemoteIndexPath);

                            isPendingChanges = CompareIndexFile(fileType, temporaryRemoteIndexPath);
                            

                            // The ETag is stored only after CompareIndexFile returns without
                            // throwing. A thrown exception skips this, so the next run sees the
                            // index as changed again.
                            switch (fileType)
                            {
                                case ResourceType.FirmwareResource:
                                    Settings.Default.FirmwareEtag = blobClientEtag;
                                    break;
                                case ResourceType.SettingsResource:
                                    Settings.Default.ParametersEtag = blobClientEtag;
                                    break;
                                case ResourceType.MpcSettingsResource:
                                    Settings.Default.MpcProductsEtag = blobClientEtag;
                                    break;
                                case ResourceType.ErrorDescriptionsResource:
                                    Settings.Default.ErrorDescriptionsEtag = blobClientEtag;
                                    break;
                            }

                            Settings.Default.Save();

                            InvokeOnlineSynchronizationEvent(
                                 SynchronizationStep.FetchData,
                                 ProgressIndication.FinishedSuccess
                            );
                        }
                        catch (Exception e)
                        {
                            // Errors are turned into a FetchData failure event and telemetry.
                            // False is returned, so CheckForNewResourceFilesAsync sends the
                            // finished message for this type.
                            InvokeOnlineSynchronizationEvent(
                                SynchronizationStep.FetchData,
                                ProgressIndication.FinishedFail
                            );

                            GMLog.Error("Compare Index File exception", e);
                            Telemetry.TrackException(e);
                        }
                        finally
                        {
                            // The temp index is removed on success and on failure alike.
                            if (File.Exists(temporaryRemoteIndexPath))
                            {
                                File.Delete(temporaryRemoteIndexPath);
                            }
                        }
                    }
                    else
                    {
                        // An index with no changes counts as a successful fetch.
                        InvokeOnlineSynchronizationEvent(
                            SynchronizationStep.FetchData,
                            ProgressIndication.FinishedSuccess
                        );
                    }
                }

                blobClient = null;
            }
            else
            {
                GMLog.Error("A connection string has not been defined in the system environment variables. " +
                            "Add a environment variable named 'storageconnectionstring' with your storage " +
                            "connection string as a value.");
            }
            return isPendingChanges;
        }

        /// <summary>
        /// The local copy lives at DataDirectory + "/" + the blob name, which itself contains
        /// "directory/filename". A missing local file gives true and different content gives true.
        /// A read or download failure gives false. Identical content gives true only when the
        /// stored ETag differs; for example, an empty stored ETag on the first run yields true.
        /// </summary>
        private bool CheckIfPendingChanges(BlobClient blobClient, ResourceType fileType, string blobClientEtag)
        {
            GMLog.Info("Checking for pending changes on file " + blobClient.Name + " ...");

            var fileExists = File.Exists(Settings.Default.DataDirectory + "/" + blobClient.Name);

            if (fileExists)
            {
                try
                {
                    // Compare content
                    var remoteFileString = new StreamReader(
                        blobClient.DownloadStreaming().Value.Content).ReadToEnd();
                    var localFileString = File.ReadAllText(Settings.Default.DataDirectory + "/" + blobClient.Name);

                    // The comparison ignores letter case, so two files that differ only in case
                    // count as identical and fall through to the ETag check.
                    if (localFileString.Length != remoteFileString.Length
                        || !string.Equals(localFileString, remoteFileString, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                catch
                {
                    // local file comparison failed, e.g access priviledges
                    GMLog.Warn("Failed to compare file " + blobClient.Name + " to local instance");
                    // Returning false here means the index is not downloaded or compared in this
                    // run.
                    return false;
                }

                // Content is the same, compare etags

                var localEtag = string.Empty;

                // Each resource type reads the same settings key that FetchIndexFileAsync writes
                // after a successful comparison.
                switch (fileType)
                {
                    case ResourceType.FirmwareResource:
                        localEtag = Settings.Default.FirmwareEtag;
                        break;
                    case ResourceType.SettingsResource:
                        localEtag = Settings.Default.ParametersEtag;
                        break;
                    case ResourceType.MpcSettingsResource:
                        localEtag = Settings.Default.MpcProductsEtag;
                        break;
                    case ResourceType.ErrorDescriptionsResource:
                        localEtag = Settings.Default.ErrorDescriptionsEtag;
                        break;
                }

                if (localEtag == blobClientEtag)
                {
                    return false;
                }
                else
                {
                    GMLog.Info("Etag is different for " + blobClient.Name + ". Marking file as changed.");
                }
            }
            else
            {
                GMLog.Info("Missing local version of " + blobClient.Name + ". Marking file as changed.");
            }

            return true;
        }

        /// <summary>
        /// Uses the blob properties request as a reachability test. The continuation runs whether
        /// the request completed, faulted or was canceled, so a failure does not throw here and is
        /// only read through the task status.
        /// </summary>
        private async Task<bool> CheckIfOnlineUpdatesAsync(BlobClient blobClient)
        {
            var task = blobClient.GetPropertiesAsync();
            var continuationTask  = task.ContinueWith(antecedent =>
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        // On success, GoOnline is reported as finished before FetchData is marked
                        // in progress, so subscribers see the steps in this order.
                        InvokeOnlineSynchronizationEvent(
                            SynchronizationStep.GoOnline,
                            ProgressIndication.FinishedSuccess
                        );
                        InvokeOnlineSynchronizationEvent(
                            SynchronizationStep.FetchData,
                            ProgressIndication.InProgress
                        );

                        return true;
                    }

                    // A faulted or canceled request reports GoOnline as failed and shows the
                    // no-connection flyout, once for each resource type whose check fails.
                    InvokeOnlineSynchronizationEvent(
                        SynchronizationStep.GoOnline,
                        ProgressIndication.FinishedFail
                    );

                    NotificationFlyoutExtension.ShowNotificationFlyout(
                        NotificationMessage.NoInternetConnection.ToLocalString(),
                        false,
                        NotificationStatus.Error,
                        new ButtonText[1]
                        );
                    return false;
                }
            );

            await continuationTask;

            // The continuation has already completed at this point, so reading Result does not
            // block.
            return continuationTask.Result;
        }

        /// <summary>
        /// Builds the event arguments, logs them, and raises the event only when there are
        /// subscribers. No caller in this class passes lastError, so it is always null here.
        /// </summary>
        private void InvokeOnlineSynchronizationEvent(SynchronizationStep lastStep, ProgressIndication lastStepResult, Exception lastError = null)
        {
            OnlineSynchronizationEventArgs arg = new OnlineSynchronizationEventArgs(
                lastStep, lastStepResult, lastError);

            GMLog.Verbose("OnlineRepositoryManager: InvokeOnlineSynchronizationEvent() with {V}", arg.ToString());

            OnlineSynchronizationEventHandler?.Invoke(this, arg);
        }
    }
}
