using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Model;
using Workbench.Core.Communication;
using Workbench.Model;

namespace Workbench.Core
{
    /// <summary>
    /// The MPC product settings of the online repository: one file, Parameters\mpc.dat in the data directory,
    /// which is replaced as a whole when the online copy differs.
    /// </summary>
    public class MpcSettingsFileManager : ResourceFileManager<HoistExt>
    {
        /// <summary>
        /// Stays empty: mpc.dat is handled as one file, not as an index of files.
        /// </summary>
        private List<HoistExt> _files = new List<HoistExt>();
        private MpcProducts _products;

        protected override string ResourceIndexPath => ResourceDirectory + "\\" + "mpc.dat";

        public override string ResourceDirectory => Properties.Settings.Default.DataDirectory + "\\" + "Parameters";

        public override List<HoistExt> Files
        {
            get => _files;
            protected set => _files = value;
        }

        /// <summary>The products of mpc.dat (JSON: the default setting and, per product number, the settings that differ from it).</summary>
        private MpcProducts Products
        {
            get
            {
                lock (_ResourceIndexPathLock)
                {
                    // Read once and kept until CompareWithRemoteSpecial replaces the file; a
                    // failed read stores nothing and throws again on every call.
                    return _products ?? (_products = JsonSerializer.Deserialize<MpcProducts>(File.ReadAllText(ResourceIndexPath)));
                }
            }
        }

        /// <summary>The MPC settings of a product number in mpc.dat (null if it holds none).</summary>
        public Hoist GetHoist(uint productNumber)
        {
            // If mpc.dat has no hoists list, every product number gives null.
            return Products.hoists?.FirstOrDefault(x => x.productNumber == productNumber);
        }

        /// <summary>The setting every product of mpc.dat starts from.</summary>
        public Setting GetDefaultSetting()
        {
            return Products.setting ?? Setting.GetDefaultSetting();
        }

        /// <summary>Reads the MPC settings of one hoist from a file (JSON, as DownloadSettings writes it); null if it is none.</summary>
        public Hoist ReadSettingsFile(string filePath)
        {
            try
            {
                var hoist = JsonSerializer.Deserialize<Hoist>(File.ReadAllText(filePath));
                // Valid JSON without settings counts as no settings file.
                return hoist?.settings == null ? null : hoist;
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>mpc.dat is no index of files: nothing is checked here.</summary>
        protected override void Initialize()
        {
        }

        protected override bool ShouldBeReplaced(HoistExt remoteEntry)
        {
            // MPC settings are updated only through CompareWithRemoteSpecial; these per-file steps
            // throw so that a per-file update fails at once.
            throw new InvalidOperationException("Should not be called for MPC settings");
        }

        public override HoistExt GetCorrespondingLocalFile(HoistExt remoteEntry)
        {
            throw new InvalidOperationException("Should not be called for MPC settings");
        }

        public override void RemovePreviousVersionOfFile(HoistExt remoteEntry)
        {
            throw new InvalidOperationException("Should not be called for MPC settings");
        }

        public override void WriteStreamToFile(HoistExt remoteEntry, MemoryStream stream)
        {
            throw new InvalidOperationException("Should not be called for MPC settings");
        }

        /// <summary>
        /// Compares the downloaded mpc.dat with the local one and takes the downloaded one when they differ.
        /// </summary>
        internal bool CompareWithRemoteSpecial(OnlineRepositoryManager onlineRepositoryManager, string temporaryRemoteIndexPath)
        {
            // Compared byte for byte, so even a whitespace change counts as a difference; with no
            // local file, any non-empty download differs.
            var remoteBytes = File.ReadAllBytes(temporaryRemoteIndexPath);
            var localBytes = new byte[0];

            lock (_ResourceIndexPathLock)
            {
                if (File.Exists(ResourceIndexPath))
                {
                    localBytes = File.ReadAllBytes(ResourceIndexPath);
                }
            }

            var pendingChanges = !remoteBytes.SequenceEqual(localBytes);
            if (pendingChanges)
            {
                // The Parameters directory may not exist yet on a first download.
                Directory.CreateDirectory(ResourceDirectory);
                RefreshLocalRepository(temporaryRemoteIndexPath);
                // Dropped under the same lock the reader uses, so the next Products read loads the
                // new file.
                lock (_ResourceIndexPathLock) { _products = null; }
            }

            // Runs whether or not the file was replaced.
            CleanUpBackupFile();
            return pendingChanges;
        }
    }
}
