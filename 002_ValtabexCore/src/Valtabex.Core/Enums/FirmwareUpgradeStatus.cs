/*
 * Upgrade states, ordered from not needed through upload to update.
 */
namespace Valtabex.Core.Enums
{
    public enum FirmwareUpgradeStatus
    {
        UpgradeNotNeeded,
        UploadStarted,
        Uploading,
        UploadFinished,
        UpdateStarted,
        UpdateFinished
    }
}
