/*
 * Read-only identity of a stored file: its checksum, name and directory.
 */
namespace Valtabex.SettingsManager.FileModel
{
    public interface IFileModel
    {
        byte[] Checksum { get; }
        string Filename { get; }
        string Directory { get; }
    }
}
