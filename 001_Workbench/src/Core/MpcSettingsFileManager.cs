using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private List<HoistExt> _files = new List<HoistExt>();

        protected override string ResourceIndexPath => ResourceDirectory + "\\" + "mpc.dat";

        public override string ResourceDirectory => Properties.Settings.Default.DataDirectory + "\\" + "Parameters";

        public override List<HoistExt> Files
        {
            get => _files;
            protected set => _files = value;
        }

        /// <summary>mpc.dat is no index of files: nothing is checked here.</summary>
        protected override void Initialize()
        {
        }

        protected override bool ShouldBeReplaced(HoistExt remoteEntry)
        {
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
                Directory.CreateDirectory(ResourceDirectory);
                RefreshLocalRepository(temporaryRemoteIndexPath);
            }

            CleanUpBackupFile();
            return pendingChanges;
        }
    }
}
