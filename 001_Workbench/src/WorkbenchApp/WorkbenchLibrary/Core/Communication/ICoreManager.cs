/*
 * Contract for identifying a core product, registering firmware files per module type, reading
 * firmware versions and uploading firmware in bulk.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Workbench.Core.Communication
{
    public interface ICoreManager
    {
        IProduct Product { get; }
        void IdentifyCoreProduct();
        void AddFirmwareProperty(string filePath, ModuleType moduleToUpdate);
        void GetFirmwareVersions();
        void UploadFirmwareBulkAsync(FirmwareFileManager _localRepoManager);
    }
}
