/*
 * Keeps a JSON index of resource files in step with the files on disk and with a remote index. On
 * construction it loads the index, drops entries whose file is missing or whose checksum differs,
 * and writes the pruned index back. CompareWithRemote walks a remote index, removes superseded
 * local files and downloads every entry not found exactly in the local index. It then swaps in the
 * remote index file, backing up the old one, and reloads, so the new downloads are verified the
 * same way. Subclasses supply the paths, the matching rules and how a downloaded stream is stored.
 */
using Valtabex.SettingsManager.FileModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtabex.SettingsManager.EncryptionManager;
using Newtonsoft.Json;
using Workbench.Core.Communication;
using Workbench.Model;

namespace Workbench.Core
{
    public abstract class ResourceFileManager<T> where T : IFileModel
    {
        protected abstract string ResourceIndexPath { get; }
        public abstract string ResourceDirectory { get; }
        /// <summary>
        /// Static in a generic class, so managers with the same T share one lock, while managers
        /// for different T each get their own.
        /// </summary>
        protected static object _ResourceIndexPathLock = new object();

        public abstract List<T> Files { get; protected set; }

        /// <summary>
        /// Initialize is virtual and runs here, before any derived constructor body. Its overrides
        /// and the abstract paths therefore cannot rely on fields that a derived constructor sets.
        /// </summary>
        public ResourceFileManager()
        {
            try { Initialize(); }
            catch (Exception ex)
            {
                // Failures are only logged, so the manager can exist with Files still null or
                // unverified.
                GMLog.Error("Error while initializing ressource file manager", ex);
            }
        }

        /// <summary>
        /// Read manifest and verifies integrity of the files.
        /// If content is not found or if some corrupted files are detected,
        /// the manager will not be operationnal until main managemer is called.
        /// </summary>
        protected virtual void Initialize()
        {
            string text = null;
            // Only the file read is locked; deserialising and checking the files happen outside
            // the lock.
            lock (_ResourceIndexPathLock)
            {
                if (File.Exists(ResourceIndexPath))
                {
                    text = File.ReadAllText(ResourceIndexPath);
                }
            }

            if (text != null)
            {
                Files = JsonConvert.DeserializeObject<List<T>>(text);

                // Deserialisation gives null for content such as a literal "null", and then no
                // checks run and the index is not rewritten.
                if (Files == null)
                {
                    GMLog.Error("No files found in '" + ResourceIndexPath + "'");
                }
                else
                {
                    HandleMissingOrCorruptedFiles();
                }
            }
            else
            {
                HandleMissingIndexFile();
            }
        }

        private void HandleMissingIndexFile()
        {
            GMLog.Error("FileManager: no index.json files found in '" + ResourceIndexPath + "'");
        }

        private void HandleMissingOrCorruptedFiles()
        {
            // Enum the files in local index and remove files that are missing or corrupted
            foreach (T file in Files.ToList())
            {
                // The file location is the configured data directory plus the entry's own
                // Directory and Filename.
                string filepath = Properties.Settings.Default.DataDirectory + "\\" + file.Directory + "\\" + file.Filename;

                if (File.Exists(filepath))
                {
                    // Compute files checksums
                    byte[] checksum = (new EncryptionManager()).CalculateChecksum(filepath);

                    // Check if file is corrupted by comparing hash with manifest
                    if (IsFileCorrupted(file.Checksum, checksum))
                    {
                        GMLog.Error($"File {filepath} is corrupted: expected checksum {file.Checksum}, got {checksum} file will be deleted");

                        // Delete the file
                        RemoveFile(file);
                    }
                }
                else
                {
                    GMLog.Error("File " + filepath + " was not found.");

                    // Delete the file
                    RemoveFile(file);
                }
            }

            // Write back the ammended index files
            UpdateIndexFile();
        }

        private void UpdateIndexFile()
        {
            JsonSerializer serializer = new JsonSerializer();
            // Null properties are left out of the written JSON.
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.Formatting = Formatting.Indented;
            serializer.ObjectCreationHandling = ObjectCreationHandling.Auto;

            lock (_ResourceIndexPathLock)
            {
                // StreamWriter replaces the whole index file instead of appending to it.
                using (StreamWriter sw = new StreamWriter(ResourceIndexPath))
                using (JsonWriter writer = new JsonTextWriter(sw))
                {
                    serializer.Serialize(writer, Files);
                }
            }
        }

        private bool IsFileCorrupted(byte[] expected, byte[] actual)
        {
            return !expected.SequenceEqual(actual);
        }

        protected void RemoveFile(T file)
        {
            GMLog.Debug("RemoveFile() for file '{Filename}'", file.Filename);
            Files.Remove(file);
            // Drops the last path segment of ResourceDirectory, so a value ending in "\Splash"
            // resolves files against its parent folder. A path without any backslash makes
            // Remove(-1) throw.
            string parentDir = ResourceDirectory.Remove(ResourceDirectory.LastIndexOf('\\'));
            string filepath = parentDir + "\\" + file.Directory + "\\" + file.Filename;

            if (File.Exists(filepath))
            {
                GMLog.Debug("Deleting '{Filepath}'", filepath);
                File.Delete(filepath);
            }
            else
            {
                GMLog.Debug("File marked for deletion not found '{Filepath}'", filepath);
            }
        }

        /// <summary>
        /// Returns true when at least one remote entry had to be downloaded.
        /// </summary>
        public bool CompareWithRemote(List<T> remoteIndex, OnlineRepositoryManager onlineRepositoryManager,string temporaryRemoteIndexPath)
        {
            bool pendingChanges = false;

            // compare with remote index and download missing files
            foreach (T remoteEntry in remoteIndex)
            {
                // Uses T's Equals, so an entry counts as present only when it matches exactly, not
                // just by name.
                bool exists = ExistsInLocalIndex(remoteEntry);
                System.Diagnostics.Trace.WriteLine(string.Format("Exact Duplicate: {0} - {1}", remoteEntry.Filename, exists));

                if (!exists)
                {
                    pendingChanges = true;

                    // Either deletes the single local file that corresponds to the remote entry,
                    // or lets the subclass remove whatever older versions it recognises, before
                    // the new file is fetched.
                    if (ShouldBeReplaced(remoteEntry))
                    {
                        T existingFile = GetCorrespondingLocalFile(remoteEntry);
                        if (existingFile != null)
                        {
                            RemoveFile(existingFile);
                        }
                    }
                    else
                    {
                        RemovePreviousVersionOfFile(remoteEntry);
                    }
                    DownloadAndStoreRemoteFile(remoteEntry, onlineRepositoryManager);
                }
            }
            if (pendingChanges)
            {
                // Installing the remote index and re-running Initialize makes the freshly
                // downloaded files go through the same existence and checksum checks.
                RefreshLocalRepository(temporaryRemoteIndexPath);
            }
            // Runs on every call, whether or not anything changed.
            this.CleanUpBackupFile();
            return pendingChanges;
        }

        protected void CleanUpBackupFile()
        {
            // Cleanup previous versions of the json file.
            string localAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            DirectoryInfo info = new DirectoryInfo(localAppDataDir + @"\Guldmann");
            if (info.Exists)
            {
                foreach (var file in info.GetFiles())
                {
                    // Age is measured from creation time, so a backup made at 10:00 is deleted by
                    // the first call at 10:30 or later.
                    if ((DateTime.Now.Subtract(file.CreationTime)).TotalMinutes >= 30)
                    {
                        file.Delete();
                    }
                }
            }
        }

        private void DownloadAndStoreRemoteFile(T remoteEntry, OnlineRepositoryManager onlineRepositoryManager)
        {
            // The whole file is buffered in memory before the subclass writes it out.
            using (var stream = new MemoryStream())
            {
                onlineRepositoryManager.DownloadFile(remoteEntry, stream);
                WriteStreamToFile(remoteEntry, stream);
            }
        }

        protected void RefreshLocalRepository(string temporaryRemoteIndexPath)
        {
            lock (_ResourceIndexPathLock)
            {
                if (System.IO.File.Exists(ResourceIndexPath))
                {
                    FileInfo fileInfo = new FileInfo(ResourceIndexPath);
                    // The backup name joins the index's folder name, its file name and the current
                    // time to the second. This lets several backups of different indexes sit in
                    // one folder.
                    string filename = string.Format(@"{0}\Guldmann\{1}-{2}-{3:yyyy-MM-dd_HH-mm-ss}.backup", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),fileInfo.Directory.Name, fileInfo.Name, DateTime.Now);
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(filename));
                    // Overwrite is off, so a second backup of the same index within the same
                    // second throws.
                    File.Copy(ResourceIndexPath, filename, false); // Backup in case a file is corrupt.
                }
                // Overwrites the local index with the temporary remote copy.
                File.Copy(temporaryRemoteIndexPath, ResourceIndexPath, true);
            }
            // Reloads and verifies the new index; Initialize takes the lock itself.
            Initialize();
        }

        private bool ExistsInLocalIndex(T remoteEntry)
        {
            // With an empty local index, every remote entry is downloaded.
            if (Files.Count == 0)
            {
                return false;
            }
            try
            {
                // Exact comparison
                return Files.Any(x => x.Equals(remoteEntry));
            }
            catch (Exception e)
            {
                // A throwing Equals counts as "not present", so the entry is downloaded again
                // rather than aborting the comparison.
                return false;
            }
        }

        /// <summary>
        /// Finds the local entry that a remote entry supersedes, or null if there is none.
        /// </summary>
        public abstract T GetCorrespondingLocalFile(T remoteEntry);

        /// <summary>
        /// Should only be needed for SplashScreens
        /// </summary>
        protected abstract bool ShouldBeReplaced(T file);

        /// <summary>
        /// Called instead of GetCorrespondingLocalFile when ShouldBeReplaced is false.
        /// </summary>
        public abstract void RemovePreviousVersionOfFile(T remoteEntry);

        /// <summary>
        /// Receives the downloaded content and must store it where the index expects the file.
        /// </summary>
        public abstract void WriteStreamToFile(T remoteEntry, MemoryStream stream);
    }
}
