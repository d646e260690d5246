/*
 * Describes one firmware file and gives it value equality, so two instances with the same name,
 * version, platform and checksum bytes compare equal and hash alike.
 */
using System;
using System.IO;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.SettingsManager;
using Valtabex.SettingsManager.FileModel;

namespace Workbench.Model
{
    /// <summary>
    /// Describes a firmware file for a <see cref="FirmwarePlatform"/>, stored in the "Firmware" directory.
    /// </summary>
    public class FirmwareFileModel : IFileModel
    {
        public string Filename { get; set; }

        public SuperFirmwareVersion Version { get; set; }

        public FirmwarePlatform Platform { get; set; }

        public byte[] Checksum { get; set; }

        public string Directory => "Firmware";

        public override bool Equals(object obj)
        {
            // Checksums count as equal when both are null, the same array, or arrays holding the
            // same bytes in the same order.
            return obj is FirmwareFileModel model &&
                   Filename == model.Filename &&
                   ((object)Version).Equals(model.Version) &&
                   Platform == model.Platform &&
                   (Checksum == model.Checksum || (Checksum != null && model.Checksum != null && Checksum.SequenceEqual(model.Checksum))) &&
                   Directory == model.Directory;
        }

        /// <summary>
        /// Version is not hashed; equal objects still get equal hashes because Equals also requires
        /// matching Filename, Platform and Checksum contents.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + (Filename?.GetHashCode() ?? 0);
                hash = hash * 23 + Platform.GetHashCode();
                if (Checksum != null)
                {
                    foreach (byte b in Checksum)
                    {
                        // Bytes are folded in order, so checksum {1, 2} turns hash h into
                        // (h*31+1)*31+2.
                        hash = hash * 31 + b;
                    }
                }
                return hash;
            }
        }
    }
}
