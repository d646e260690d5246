/*
 * Event signature passing the sender and a FirmwareUpgradeEventArgs payload.
 */
namespace Valtabex.Core.EventHandlers
{
    public delegate void FirmwareUpgradeEventHandler(object sender, FirmwareUpgradeEventArgs e);
}
