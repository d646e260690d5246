/*
 * Declares a counter feature with getter and setter pairs for low battery, critical battery and
 * hoist error counters. Each pair exchanges a LiftCounters-keyed dictionary of uint values.
 */
using System.Collections.Generic;

using Valtabex.Core.Enums;

namespace Valtabex.Core.Features.Statistics
{
    public interface IStatisticsLegacy : IFeature
    {
        Dictionary<LiftCounters, uint> GetLowBatteryCounters();
        void SetLowBatteryCounters(Dictionary<LiftCounters, uint> lowBatteryCounters);

        Dictionary<LiftCounters, uint> GetCriticalBatteryCounters();
        void SetCriticalBatteryCounters(Dictionary<LiftCounters, uint> criticalBatteryCounters);

        Dictionary<LiftCounters, uint> GetHoistErrorsCounters();
        void SetHoistErrorsCounters(Dictionary<LiftCounters, uint> errorCounters);
    }
}
