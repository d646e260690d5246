/*
 * Holds optional battery thresholds and timing values. Each is a nullable ushort, so any field can
 * be left unset. Every constructor argument defaults to null, so callers can pass only the values
 * they need, by name.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    /// <summary>
    /// Being a struct, it is copied on assignment, so changing a copy's field leaves the original
    /// untouched.
    /// </summary>
    public struct BatterySettings
    {
        public ushort? LevelCharged;
        public ushort? LevelLow;
        public ushort? LevelCriticalUnloaded;
        public ushort? LevelCriticalLoaded;
        public ushort? LevelHypercritical;
        public ushort? ResistanceMilliohm;
        public ushort? SurgeTimeMilliseconds;
        public ushort? DeadTimeMilliseconds;
        public ushort? LevelLowTrainer;

        public BatterySettings(ushort? levelCharged = null, ushort? levelLow = null, ushort? levelCriticalUnloaded = null, ushort? levelCriticalLoaded = null,
            ushort? levelHypercritical = null, ushort? resistanceMilliohm = null, ushort? surgeTimeMilliseconds = null, ushort? deadTimeMilliseconds = null,
            ushort? levelLowTrainer = null)
        {
            LevelCharged = levelCharged;
            LevelLow = levelLow;
            LevelCriticalUnloaded = levelCriticalUnloaded;
            LevelCriticalLoaded = levelCriticalLoaded;
            LevelHypercritical = levelHypercritical;
            ResistanceMilliohm = resistanceMilliohm;
            SurgeTimeMilliseconds = surgeTimeMilliseconds;
            DeadTimeMilliseconds = deadTimeMilliseconds;
            LevelLowTrainer = levelLowTrainer;
        }
    }
}
