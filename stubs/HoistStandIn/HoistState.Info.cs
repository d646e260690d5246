// Stand-in for the hoist (a device that cannot be had here): the use data the Info screen reads: the MPC's
// lift counters, scale tarings, first-lift dates, weekly lifts, clock, trainer counters, CLM lift log and trainer log.
// Each counter array holds the lifetime, service and CLM (since last reset) counters, in the order the hoist sends them.
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;

namespace Stubs
{
    public sealed partial class HoistState
    {
        public uint[] TotalLifts { get; set; } = { 1200, 300, 40 };
        /// <summary>In the hoist's unit (1/1000 normalized lift), as are the trainer's.</summary>
        public uint[] NormalizedLifts { get; set; } = { 900000, 250000, 30000 };
        public uint[] HeavyLifts { get; set; } = { 100, 20, 3 };
        public uint[] OverloadLifts { get; set; } = { 5, 2, 1 };
        public uint[] ScaleTarings { get; set; } = { 60, 12, 4 };
        /// <summary>UNIX time of the first lift counted by each counter (the CLM one is the statistics reset date).</summary>
        public uint[] FirstLift { get; set; } = { 1609459200, 1672531200, 1704067200 };
        public ushort[] LiftsLastWeek { get; set; } = { 5, 6, 7, 8, 9, 10, 11 };
        public ushort AverageLiftsPerWeek { get; set; } = 49;
        /// <summary>The hoist's clock (UTC).</summary>
        public DateTime HoistTime { get; set; } = new DateTime(2024, 3, 1, 12, 30, 0, DateTimeKind.Utc);
        public uint[] TrainerCounters { get; set; } = { 30, 10, 5 };
        public uint[] NormalizedTrainerLifts { get; set; } = { 45000, 15000, 7000 };
        public uint[] TrainerTimeS { get; set; } = { 36000, 7200, 3600 };

        /// <summary>The CLM lift log, oldest first (log ids rise by one).</summary>
        public List<ClmLogItem> ClmLog { get; } = new List<ClmLogItem>
        {
            new ClmLogItem(7, 1709290000, 65000, 420, 8000, LogConfigLiftLogType.LIFT_LOG_LIFT),
            new ClmLogItem(8, 1709290100, 65000, 410, 7000, LogConfigLiftLogType.LIFT_LOG_LOWERING),
            new ClmLogItem(9, 1709293600, 82000, 500, 9500, LogConfigLiftLogType.LIFT_LOG_LIFT),
        };

        /// <summary>The trainer log, oldest first (log ids rise by one).</summary>
        public List<TrainerLogItem> TrainerLog { get; } = new List<TrainerLogItem>
        {
            new TrainerLogItem(3, 1709280000, 30000, 600, BatteryState.BATTERY_OK, 25100, BatteryState.BATTERY_OK, 25000),
            new TrainerLogItem(4, 1709283600, 42000, 900, BatteryState.BATTERY_LOW, 23900, BatteryState.BATTERY_OK, 24800),
        };
    }

    public sealed record ClmLogItem(uint LogId, uint LogTime, uint WeightG, uint AbsDistanceMm, uint DurationMs, LogConfigLiftLogType Type);

    public sealed record TrainerLogItem(uint LogId, uint LogTime, uint WeightG, ushort DurationS, BatteryState Battery1State, ushort Battery1EndVoltageMv,
        BatteryState Battery2State, ushort Battery2EndVoltageMv);
}
