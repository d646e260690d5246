/*
 * Loads error descriptions from a JSON index file in the Texts folder under the configured data
 * directory and keeps them as a list of ErrorInfo, which GetDescriptions hands out. Initialize
 * reads the file. CompareWithRemoteSpecial compares a downloaded index byte for byte with the
 * local one. On any difference it refreshes the local repository from the downloaded file, and it
 * always cleans up the backup file afterwards. The four per-entry overrides inherited from
 * ResourceFileManager throw whenever they are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtabex.Core;
using Newtonsoft.Json;
using Workbench.Core.Communication;
using Workbench.Model;

namespace Workbench.Core
{
    public class ErrorDescriptionsFileManager : ResourceFileManager<ErrorDescriptionsFileModel>
    {
        /// <summary>
        /// Null until Initialize has run, and set back to null when reading or parsing fails.
        /// </summary>
        List<ErrorInfo> _errorInfo;
        private List<ErrorDescriptionsFileModel> _files = new List<ErrorDescriptionsFileModel>();

        protected override string ResourceIndexPath
        {
            // Built by concatenation with a backslash, so a DataDirectory of "D:\Data" gives
            // "D:\Data\Texts\ErrorDescriptions.json".
            get { return ResourceDirectory + @"\ErrorDescriptions.json"; }
        }

        public override string ResourceDirectory
        {
            get { return Properties.Settings.Default.DataDirectory + @"\Texts"; }
        }

        public override List<ErrorDescriptionsFileModel> Files
        {
            get => _files;
            protected set => _files = value;
        }

        public ErrorDescriptionsFileManager()
        {
            System.Diagnostics.Trace.WriteLine("MpcSettingsFileManager constructor");
        }

        protected override bool ShouldBeReplaced(ErrorDescriptionsFileModel remoteEntry)
        {
            throw new Exception("Should not be called for Error descriptions");
        }

        public override ErrorDescriptionsFileModel GetCorrespondingLocalFile(ErrorDescriptionsFileModel remoteEntry)
        {
            throw new Exception("Should not be called for Error descriptions");
        }

        public override void RemovePreviousVersionOfFile(ErrorDescriptionsFileModel remoteEntry)
        {
            throw new Exception("Should not be called for Error descriptions");
        }

        public override void WriteStreamToFile(ErrorDescriptionsFileModel remoteEntry, MemoryStream stream)
        {
            throw new Exception("Should not be called for Error descriptions");
        }

        private void ReadJsonFile()
        {
            try
            {
                // A missing file or malformed JSON throws here or on the next line, and the catch
                // below handles both.
                string json = File.ReadAllText(ResourceIndexPath);
                _errorInfo = JsonConvert.DeserializeObject<List<ErrorInfo>>(json);
            }
            catch (Exception exception)
            {
                // Clearing the list means a failed load never leaves stale or partial descriptions
                // behind.
                _errorInfo = null;
                GMLog.Error("An error occoured reading error descriptions",exception);
            }
        }

        protected override void Initialize()
        {
            System.Diagnostics.Trace.WriteLine("ErrorDescriptionsFileManager Initialize");
            ReadJsonFile();
        }

        internal bool CompareWithRemoteSpecial(OnlineRepositoryManager onlineRepositoryManager,string temporaryRemoteIndexPath)
        {
            bool pendingChanges = false;

            byte[] remoteBytes = new byte[0];
            // These bytes come from the downloaded temporary index, while remoteBytes below holds
            // the current local index file.
            byte[] localBytes = System.IO.File.ReadAllBytes(temporaryRemoteIndexPath);

            // Holding the shared index lock keeps this read from overlapping other code that takes
            // the same lock on the index.
            lock (_ResourceIndexPathLock)
            {
                if (System.IO.File.Exists(ResourceIndexPath))
                {
                    remoteBytes = File.ReadAllBytes(ResourceIndexPath);
                }
            }
            // If the local file is absent, the comparison is against an empty array, so any
            // non-empty download counts as a pending change.
            pendingChanges = !localBytes.SequenceEqual(remoteBytes);
            if(pendingChanges)
            {
                System.Diagnostics.Trace.WriteLine("pendingChanges not expected!");
                // Creating the directory does nothing if it already exists, and it makes sure the
                // Texts folder is there before the refresh writes into it.
                Directory.CreateDirectory(ResourceDirectory);
                this.RefreshLocalRepository(temporaryRemoteIndexPath);
            }
            // Runs whether or not a difference was found.
            this.CleanUpBackupFile();
            return pendingChanges;
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, and null if loading failed.
        /// </summary>
        internal List<Model.ErrorInfo> GetDescriptions()
        {
            return _errorInfo;
        }
    }
}
