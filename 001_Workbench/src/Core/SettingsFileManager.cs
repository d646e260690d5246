using System.Collections.Generic;
using System.IO;
using System.Linq;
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
