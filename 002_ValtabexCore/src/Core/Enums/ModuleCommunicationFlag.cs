/*
 * Communication outcome reported for a module, from Ok through various failure states.
 */
namespace Valtabex.Core.Enums
{
    public enum ModuleCommunicationFlag
    {
        Ok,
        StuckInFirmware,
        StuckInBootloader,
        UnknownIssues,
        CommunicationNotAvailable,
        OnlyAvailableThroughTransparent,
        UnexpectedPresence
    }
}
