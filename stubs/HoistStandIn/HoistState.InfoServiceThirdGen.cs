// Stand-in for the hoist (a device that cannot be had here): the use data a ThirdGen hoist keeps for the Info and Service
// screens: the motorsafety's EEPROM counters, and the communication module's service
// dates and CLM log. The clock, the weekly lifts and their average are the MPC's (HoistState.Info.cs), answered in the
// ThirdGen telegrams; KeepsServiceCounters (HoistState.Service.cs) also governs the EEPROM counter writes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>The motorsafety's EEPROM counters by number (MotorsafetyCounter in Core); one not listed reads 0.
        /// Normalized counters (7-10, 22, 24, 35) are in 1/1000 lift.</summary>
        public Dictionary<ushort, uint> EeCounters { get; } = new Dictionary<ushort, uint>
        {
            { 1, 1500 }, { 13, 400 }, { 23, 50 },                 // total lifts: lifetime, since service, since CLM reset
            { 7, 1100000 }, { 8, 300000 }, { 24, 40000 },         // normalized lifts
            { 3, 120 }, { 15, 25 }, { 25, 4 },                    // heavy lifts
            { 11, 6 }, { 16, 3 }, { 26, 2 },                      // overload lifts
            { 21, 9 },                                            // weighings (scale tarings)
            { 9, 1700000 }, { 10, 2500000 }, { 22, 800000 },      // normalized lifts since strap, belt and battery change
            { 33, 31 }, { 34, 36100 }, { 35, 45500 },             // trainings, training time (s), normalized trainings
            { 4, 14 }, { 17, 3 }, { 5, 6 }, { 18, 1 }, { 12, 2 }, { 20, 1 }, // low and critical battery, hoist failed: lifetime, since service
        };

        /// <summary>The last and next service date the communication module holds (a write of the next one makes the
        /// hoist's day the last one).</summary>
        public DateTime LastServiceDay { get; set; } = new DateTime(2023, 9, 1, 0, 0, 0, DateTimeKind.Utc);
        public DateTime NextServiceDay { get; set; } = new DateTime(2024, 9, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>The communication module's CLM log, oldest first (indexes from 1): twelve lifts, more than a block of ten.</summary>
        public List<ClmLogItemThirdGen> ClmLogThirdGen { get; } = Enumerable.Range(1, 12)
            .Select(i => new ClmLogItemThirdGen((uint)i, new DateTime(2024, 2, 1, 8, 0, 0, DateTimeKind.Utc).AddHours(i * 7).AddSeconds(i), (byte)(10 + i), (uint)(600 + i * 10), (ushort)(40 + i)))
            .ToList();

        /// <summary>How many CLM log items the program has read since it asked from the start.</summary>
        internal int ClmLogThirdGenRead { get; set; }
    }

    public sealed record ClmLogItemThirdGen(uint Index, DateTime Finished, byte DurationS, uint WeightHg, ushort HeightCm);
}
