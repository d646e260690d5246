/*
 * Reads and writes statistics counters on the first single-column module of the assigned Product,
 * scaling two of the counter sets and passing the rest through unchanged. Service and normalized
 * lift counters are multiplied by 0.001 with away-from-zero rounding on read, and divided by the
 * same factor on write. For example, a module value of 12500 reads as 13, and writing 13 stores
 * 13000. Every method goes through GetScModules().First(), so Product must be assigned before any
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ScPlatform;

namespace Valtabex.Core.Features.Statistics
{
    /// <summary>
    /// Statistics Singlecolumn variant
    /// </summary>
    internal class StatisticsSc : IStatistics
    {
        /// <summary>
        /// Reads multiply by this factor and writes divide by it, so a read-then-write round trip
        /// drops anything below a thousand module units: 1499 reads as 1 and is written back as
        /// 1000.
        /// </summary>
        private const double NormalizedLiftFactor = 0.001;

        /// <summary>
        /// First() throws InvalidOperationException if the product has no single-column modules.
        /// </summary>
        public Product Product { get; set; }

        #region Implementation of IStatistics

        public Dictionary<ServiceCounters, uint> GetHoistServiceCounters()
        {
            var scServiceCounters = Product.GetScModules().First().GetServiceCounters();
            var serviceCounters = new Dictionary<ServiceCounters, uint>();
            foreach (var serviceCounter in scServiceCounters)
            {
                // Builds a fresh dictionary rather than editing the module's, and rounds away from
                // zero, so 12500 becomes 13.
                serviceCounters.Add(serviceCounter.Key, (uint) Math.Round(scServiceCounters[serviceCounter.Key] * NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
    
            return serviceCounters;
        }

        public void SetHoistServiceCounters(Dictionary<ServiceCounters, uint> serviceCounters)
        {
            var scServiceCounters = new Dictionary<ServiceCounters, uint>();
            foreach (var serviceCounter in serviceCounters)
            {
                // Dividing by 0.001 scales the caller's value up by a thousand, so 7 is stored as
                // 7000.
                scServiceCounters.Add(serviceCounter.Key, (uint)Math.Round(serviceCounters[serviceCounter.Key] / NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            // Hands the scaled copy to the module; the caller's dictionary is left unchanged.
            Product.GetScModules().First().SetServiceCounters(scServiceCounters);
        }

        public Dictionary<LiftCounters, uint> GetTotalLiftCounters()
        {
            // Total lifts are passed straight through with no scaling, unlike normalized lifts.
            return Product.GetScModules().First().GetTotalLifts();
        }

        public void SetTotalLiftCounters(Dictionary<LiftCounters, uint> totalLiftCounters)
        {
            Product.GetScModules().First().SetTotalLifts(totalLiftCounters);
        }

        public Dictionary<LiftCounters, uint> GetNormalizedLiftCounters()
        {
            var scNormalizedLiftCounters = Product.GetScModules().First().GetNormalizedLifts();
            var normalizedLiftCounters = new Dictionary<LiftCounters, uint>();
            foreach (var normalizedLiftCounter in scNormalizedLiftCounters)
            {
                // Uses the same scaling and rounding as the service counters.
                normalizedLiftCounters.Add(normalizedLiftCounter.Key, (uint)Math.Round(scNormalizedLiftCounters[normalizedLiftCounter.Key] * NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            return normalizedLiftCounters;
        }

        public void SetNormalizedLiftCounters(Dictionary<LiftCounters, uint> normalizedLiftCounters)
        {
            var scNormalizedLiftCounters = new Dictionary<LiftCounters, uint>();
            foreach (var normalizedLift in normalizedLiftCounters)
            {
                scNormalizedLiftCounters.Add(normalizedLift.Key, (uint)Math.Round(normalizedLiftCounters[normalizedLift.Key] / NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            Product.GetScModules().First().SetNormalizedLifts(scNormalizedLiftCounters);
        }

        public Dictionary<LiftCounters, uint> GetHeavyLiftCounters()
        {
            // Heavy lifts and overload lifts, like total lifts, use module units directly.
            return Product.GetScModules().First().GetHeavyLifts();
        }

        public void SetHeavyLiftCounters(Dictionary<LiftCounters, uint> heavyLiftCounters)
        {
            Product.GetScModules().First().SetHeavyLifts(heavyLiftCounters);
        }

        public Dictionary<LiftCounters, uint> GetOverloadLiftCounters()
        {
            return Product.GetScModules().First().GetOverloadLifts();
        }

        public void SetOverloadLiftCounters(Dictionary<LiftCounters, uint> overloadLiftCounters)
        {
            Product.GetScModules().First().SetOverloadLifts(overloadLiftCounters);
        }

        #endregion
    }
}
