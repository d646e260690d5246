/*
 * Enumerates the stored counters under the names given here, coded without gaps from 0x00 to 0x14.
 */
namespace Valtabex.Core.Enums
{
    public enum MpcCounter
    {
        /// <summary>
        /// Values are explicit hex codes, so reordering these lines never changes any counter's
        /// number; a new counter after StoredTrainerCounter would take 0x15.
        /// </summary>
        StoredEmergencyLowerCounter = 0x00,
        StoredEmergencyStopCounter = 0x01,
        StoredFirstLift = 0x02,
        StoredHeavyLifts = 0x03,
        StoredHorizontalCounter = 0x04,
        StoredInstallationCounter = 0x05,
        StoredInstallationGenericFailCounters = 0x06,
        StoredInstallationLockFailCounters = 0x07,
        StoredInstallationStrapCheckFailCounters = 0x08,
        StoredInstallationSwitchStuckCounters = 0x09,
        StoredLiftsLastWeek = 0x0a,
        StoredNormalizedLifts = 0x0b,
        StoredNormalizedTrainerLifts = 0x0c,
        StoredOverloadLifts = 0x0d,
        StoredScaleTaringCounter = 0x0e,
        StoredServiceCounters = 0x0f,
        StoredTotalHorizontalTime = 0x10,
        StoredTotalLiftTime = 0x11,
        StoredTotalLifts = 0x12,
        StoredTotalTrainerTime = 0x13,
        StoredTrainerCounter = 0x14
    }
}
