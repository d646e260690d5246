/*
 * Pairs a core Hoist object with the file name, directory and checksum that the file model
 * interface carries.
 */
using Valtabex.Core.Model;
using Valtabex.SettingsManager.FileModel;

namespace Workbench.Model
{
    public class HoistExt : IFileModel
    {
        public byte[] Checksum { get; }
        public string Filename { get; set; }
        public string Directory { get; set; }
        public Hoist Hoist { get; set; }
    }
}
