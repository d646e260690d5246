using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.FileModel;
using Workbench.Core.Communication;

namespace Workbench.Core
{
    /// <summary>
    /// The Gen3 parameter files (.par) of the online repository, kept under "Parameters" in the data directory
    /// with their index (Parameters\index.json).
    /// </summary>
    public class SettingsFileManager : ResourceFileManager<SettingsFileModel>
    {
        private List<SettingsFileModel> _files = new List<SettingsFileModel>();

        protected override string ResourceIndexPath => ResourceDirectory + "\\" + "index.json";

        public override string ResourceDirectory => Properties.Settings.Default.DataDirectory + "\\" + "Parameters";

        public override List<SettingsFileModel> Files
        {
            get => _files;
            protected set => _files = value;
        }

        /// <summary>The directory of the parameter files of the repository.</summary>
        public static string DefaultSettingsFilesDirectory => Properties.Settings.Default.DataDirectory + "\\" + "Parameters";

        /// <summary>Where a copy of each hoist upgrade file written is kept (callers append a backslash and the file name).</summary>
        public static string HoistUpgradeFilesDirectory => Properties.Settings.Default.DataDirectory + "\\" + "HoistUpgrades";

        /// <summary>Whether the repository holds the parameter file of the product number (and it is on disk).</summary>
        public bool SettingsFileExists(string productNumber)
        {
            var entry = GetIndexEntry(productNumber);
            return entry != null && File.Exists(GetLocalPath(entry));
        }

        /// <summary>The parameter file of the product number (its latest revision), read from the repository.</summary>
        public SettingsFileModel GetSettingsFile(string productNumber)
        {
            var entry = GetIndexEntry(productNumber);
            return entry == null ? null : ReadSettingsFile(GetLocalPath(entry));
        }

        /// <summary>Reads an encrypted Gen3 parameter file (.par); null if it is none.</summary>
        public SettingsFileModel ReadSettingsFile(string filePath)
        {
            try
            {
                return new Valtabex.SettingsManager.SettingsManager.SettingsManager().ReadSettingsFile(filePath);
            }
            catch (Exception e)
            {
                GMLog.Error($"'{filePath}' is no Gen3 parameter file", e);
                return null;
            }
        }

        private SettingsFileModel GetIndexEntry(string productNumber)
        {
            return Files.Where(x => x.Varenummer == productNumber && x.FileType == SettingsFileType.Default).OrderByDescending(x => x.Revision).FirstOrDefault();
        }

        private static string GetLocalPath(SettingsFileModel entry)
        {
            return Path.Combine(Properties.Settings.Default.DataDirectory, entry.Directory ?? string.Empty, entry.Filename);
        }

        public override SettingsFileModel GetCorrespondingLocalFile(SettingsFileModel remoteEntry)
        {
            return Files.FirstOrDefault(x => x.Filename == remoteEntry.Filename && x.Directory == remoteEntry.Directory);
        }

        /// <summary>A file of the same name that has changed online replaces the local one.</summary>
        protected override bool ShouldBeReplaced(SettingsFileModel remoteEntry)
        {
            return GetCorrespondingLocalFile(remoteEntry) != null;
        }

        /// <summary>A new revision for a product number replaces the older revision of the same file type.</summary>
        public override void RemovePreviousVersionOfFile(SettingsFileModel remoteEntry)
        {
            var previousVersion = Files.FirstOrDefault(x => x.Varenummer == remoteEntry.Varenummer && x.FileType == remoteEntry.FileType);
            if (previousVersion != null)
            {
                RemoveFile(previousVersion);
            }
        }

        public override void WriteStreamToFile(SettingsFileModel remoteEntry, MemoryStream stream)
        {
            var dataDirectory = Path.GetFullPath(Properties.Settings.Default.DataDirectory);
            var targetDirectory = Path.GetFullPath(Path.Combine(dataDirectory, remoteEntry.Directory));
            var filePath = Path.GetFullPath(Path.Combine(targetDirectory, remoteEntry.Filename));
            var resourceDirectory = Path.GetFullPath(ResourceDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!filePath.StartsWith(resourceDirectory, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException($"File name '{remoteEntry.Filename}' points outside of '{ResourceDirectory}'");
            }

            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (var fileStream = File.Create(filePath))
            {
                stream.Seek(0, SeekOrigin.Begin);
                stream.CopyTo(fileStream);
            }
        }
    }
}
