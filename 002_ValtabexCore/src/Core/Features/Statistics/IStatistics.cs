/*
 * Declares a feature for reading and writing hoist usage counters. Each counter group is exchanged
 * as a whole dictionary of uint values through its own getter and setter pair.
 */
using System.Collections.Generic;

using Valtabex.Core.Enums;

namespace Valtabex.Core.Features.Statistics
{
    public interface IStatistics : IFeature
    {
        /// <summary>
        /// Service counters are keyed by ServiceCounters. The four lift groups below (total,
        /// normalized, heavy and overload) all use LiftCounters as their key.
        /// </summary>
        Dictionary<ServiceCounters, uint> GetHoistServiceCounters();
        void SetHoistServiceCounters(Dictionary<ServiceCounters, uint> serviceCounters);

        Dictionary<LiftCounters, uint> GetTotalLiftCounters();
        void SetTotalLiftCounters(Dictionary<LiftCounters, uint> totalLiftCounters);

        Dictionary<LiftCounters, uint> GetNormalizedLiftCounters();
        void SetNormalizedLiftCounters(Dictionary<LiftCounters, uint> normalizedLiftCounters);

        Dictionary<LiftCounters, uint> GetHeavyLiftCounters();
        void SetHeavyLiftCounters(Dictionary<LiftCounters, uint> heavyLiftCounters);

        Dictionary<LiftCounters, uint> GetOverloadLiftCounters();
        void SetOverloadLiftCounters(Dictionary<LiftCounters, uint> overloadLiftCounters);
    }
}
