/*
 * Keeps the local firmware repository in step with remote entries and answers which firmware file
 * and version are stored for a given module or platform. Local entries live in the Files list and
 * are matched by Version when deciding what to replace, and by Platform when removing old files or
 * looking up names. Downloaded content reaches disk through WriteStreamToFile, which refuses any
 * target outside the firmware directory. Module lookups first map the module's runtime type to a
 * FirmwarePlatform and then search Files for that platform.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.MpcPlatform.WiFi;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Workbench.Model;

namespace Workbench.Core.Communication
{
    public class FirmwareFileManager : ResourceFileManager<FirmwareFileModel>
    {
        /// <summary>
        /// The index file sits inside the firmware directory, so both paths follow the
        /// DataDirectory setting.
        /// </summary>
        protected override string ResourceIndexPath => ResourceDirectory + "\\" + "index.json";

        public override string ResourceDirectory => Properties.Settings.Default.DataDirectory + "\\" + "Firmware";

        /// <summary>
        /// Backing list for Files; only this class and its base can replace the list, through the
        /// protected setter.
        /// </summary>
        private List<FirmwareFileModel> _files = new List<FirmwareFileModel>();

        public override List<FirmwareFileModel> Files
        {
            get => _files;

            protected set => _files = value;
        }

        /// <summary>
        /// Matches only on Version, so a local file for another platform with the same version
        /// counts as the match; returns null when nothing matches.
        /// </summary>
        public override FirmwareFileModel GetCorrespondingLocalFile(FirmwareFileModel remoteEntry)
        {
            return this.Files.FirstOrDefault(x => x.Version == remoteEntry.Version);
        }

        public override void RemovePreviousVersionOfFile(FirmwareFileModel remoteEntry)
        {
            // Only the first local file of the same platform is passed to RemoveFile; nothing
            // happens when none exists.
            var fileToRemove = this.Files.FirstOrDefault(x => x.Platform == remoteEntry.Platform);
            if (fileToRemove != null)
            {
                RemoveFile(fileToRemove);
            }
        }

        protected override bool ShouldBeReplaced(FirmwareFileModel remoteEntry)
        {
            // With no local files nothing can be replaced, so every remote entry is treated as
            // new.
            if (this.Files.Count == 0)
            {
                return false;
            }

            // return that the file only should be replaced if its equal to some existing local file.
            return this.Files.Any(x => x.Version == remoteEntry.Version);
        }

        public override void WriteStreamToFile(FirmwareFileModel remoteEntry, MemoryStream stream)
        {
            // Full base path with exactly one trailing separator; without it a sibling directory
            // such as Firmware2 would pass the prefix test below.
            var baseDirectory = Path.GetFullPath(this.ResourceDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves relative parts of Filename, so '..\x.bin' becomes a path in the
            // parent of the firmware directory and fails the check.
            var filePath = Path.GetFullPath(this.ResourceDirectory + "\\" + remoteEntry.Filename);
            // Case is ignored because Windows paths are case-insensitive.
            if (!filePath.StartsWith(baseDirectory, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException($"File name '{remoteEntry.Filename}' points outside of '{this.ResourceDirectory}'");
            }

            // Filename may hold subdirectories; they are created first, and CreateDirectory does
            // nothing when they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // File.Create overwrites an existing file of the same name.
            using (var fileStream = File.Create(filePath))
            {
                // CopyTo reads from the current position, so the stream is rewound; a stream left
                // at its end would otherwise copy nothing.
                stream.Seek(0, SeekOrigin.Begin);
                stream.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// Checks run top to bottom and the first matching type wins; any other module type throws
        /// NotImplementedException.
        /// </summary>
        private FirmwarePlatform GetFirmwarePlatform(Module module)
        {
            if (module is LeaderMotorsafety1 ||
                module is LeaderMotorsafety2 ||
                module is FollowerMotorsafety1 ||
                module is FollowerMotorsafety2)
            {
                return FirmwarePlatform.HoistMotorSafety;
            }
            else if (module is LeaderAuxModule || module is FollowerAuxModule)
            {
                return FirmwarePlatform.HoistAux;
            }
            else if (module is LeaderCommModule || module is FollowerCommModule)
            {
                return  FirmwarePlatform.HoistComm;
            }
            else if (module is HandControlV1)
            {
                return  FirmwarePlatform.HoistHcV1;
            }
            else if (module is HandControlV2)
            {
                return  FirmwarePlatform.HoistHcV2;
            }
            else if (module is FloorLifterAuxModule)
            {
                return  FirmwarePlatform.FloorLifterAux;
            }
            else if (module is FloorLifterMotorsafety)
            {
                return  FirmwarePlatform.FloorLifterMotorSafety;
            }
            else if (module is MpcBase)
            {
                return FirmwarePlatform.HoistMpc;
            }
            else if (module is Md)
            {
                return FirmwarePlatform.HoistMd;
            }
            else if (module is WiFi)
            {
                return FirmwarePlatform.HoistWiFi;
            }
            else if (module is ScGenModule )
            {
                return FirmwarePlatform.HoistSc;
            }
            else
            {
                throw new System.NotImplementedException($"{module.GetType()} not supported");
            }
        }

        public virtual SuperFirmwareVersion GetLocalRepoFirmwareVersion(Module module)
        {
            try
            {
                // Takes the version of the first local file for the module's platform; with no
                // match FirstOrDefault yields null and reading Version throws
                // NullReferenceException, which is logged and rethrown. When Files is empty the
                // lambda never runs, so even an unsupported module ends here rather than in
                // NotImplementedException.
                return this.Files.FirstOrDefault(x => x.Platform == this.GetFirmwarePlatform(module)).Version;
            }
            catch (System.NullReferenceException nullReferenceException)
            {
                GMLog.Error($"Local repository has no firmware for module '{module}'", nullReferenceException);
                throw;
            }
        }

        public virtual string GetLocalFirmwareFilename(FirmwarePlatform platform)
        {
            // Returns an empty string when there are no files, no file for the platform, or a null
            // Filename, so callers never receive null.
            if (this.Files.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                return this.Files.FirstOrDefault(x => x.Platform == platform)?.Filename ?? string.Empty;
            }
        }

        public virtual string GetLocalFirmwareFilePath(FirmwarePlatform platform)
        {
            // Joins with "//"; when no file is known the name part is empty and the result is the
            // directory followed by the separator.
            return this.ResourceDirectory + "//" + this.GetLocalFirmwareFilename(platform);
        }
    }
}
