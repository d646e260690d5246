/*
 * Adapts an Mpc product's service, total, normalized, heavy and overload lift counters to the
 * IStatistics shape by delegating to the first module from Product.GetMpcModules(). The module
 * stores service counters and normalized lift counters in thousandths. Their getters divide by
 * 1000 and their setters multiply by 1000, each rounding to a whole number with midpoints away
 * from zero. The other three counter kinds pass through unchanged. Product must be set before any
 * call, and First() throws InvalidOperationException when there are no Mpc modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;

namespace Valtabex.Core.Features.Statistics
{
    /// <remarks>
    /// The service counters are saved in units of 1000.
    /// Therefore the raw service counter is internally alway multiplied by 0.001 from and to Mpc.
    /// This is handled in this class, so the service counters represents the true value of lifts with out extra *1000
    /// </remarks>
    internal class StatisticsMpc : IStatistics
    {
        /// <summary>
        /// Multiplying by this factor scales raw module values down, and dividing by it scales
        /// caller values back up. In double arithmetic 7 / 0.001 lands near 7000, and the rounding
        /// step then gives exactly 7000.
        /// </summary>
        private const double NormalizedLiftFactor = 0.001;

        /// <inheritdoc cref="Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="StatisticsMpc"/>
        public Dictionary<ServiceCounters, uint> GetHoistServiceCounters()
        {
            Dictionary<ServiceCounters, uint> serviceCounters = Product.GetMpcModules().First().GetServiceCounters();
            Dictionary<ServiceCounters, uint> normalizedServiceCounters = new Dictionary<ServiceCounters, uint>();

            // Division by 1000,
            foreach (var serviceCounter in serviceCounters)
            {
                // Example: a raw 1400 becomes 1.4 and rounds to 1, and a raw 1600 becomes 1.6 and
                // rounds to 2. Precision below one thousand is therefore lost, and writing those
                // values back stores 1000 and 2000.
                normalizedServiceCounters.Add(serviceCounter.Key, (uint)Math.Round(serviceCounters[serviceCounter.Key] * NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            
            return normalizedServiceCounters;
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public void SetHoistServiceCounters(Dictionary<ServiceCounters, uint> serviceCounters)
        {
            Dictionary<ServiceCounters, uint> normalizedServiceCounters = new Dictionary<ServiceCounters, uint>();

            // Multiplication by 1000,
            foreach (var serviceCounter in serviceCounters)
            {
                // The scaled value has to fit in uint, so inputs up to 4294967 map to at most
                // 4294967000. The whole rebuilt dictionary goes to the module in one
                // SetServiceCounters call after the loop.
                normalizedServiceCounters.Add(serviceCounter.Key, (uint)Math.Round(serviceCounters[serviceCounter.Key] / NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            
            Product.GetMpcModules().First().SetServiceCounters(normalizedServiceCounters);
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public Dictionary<LiftCounters, uint> GetTotalLiftCounters()
        {
            // Total lifts are not stored in thousandths, so the module's dictionary is returned as
            // it is.
            return Product.GetMpcModules().First().GetTotalLifts();
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public void SetTotalLiftCounters(Dictionary<LiftCounters, uint> totalLiftCounters)
        {
            Product.GetMpcModules().First().SetTotalLifts(totalLiftCounters);
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public Dictionary<LiftCounters, uint> GetNormalizedLiftCounters()
        {
            Dictionary<LiftCounters, uint> lifts = Product.GetMpcModules().First().GetNormalizedLifts();
            Dictionary<LiftCounters, uint> normalizedLifts = new Dictionary<LiftCounters, uint>();

            // Division by 1000,
            foreach (var value in lifts)
            {
                // Same division and rounding as the service counters, so a raw 2600 reads as 3.
                normalizedLifts.Add(value.Key, (uint)Math.Round(lifts[value.Key] * NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            
            return normalizedLifts;

        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public void SetNormalizedLiftCounters(Dictionary<LiftCounters, uint> normalizedLiftCounters)
        {
            Dictionary<LiftCounters, uint> normalizedLifts = new Dictionary<LiftCounters, uint>();

            // Multiplication by 1000,
            foreach (var value in normalizedLiftCounters)
            {
                // Whatever LiftCounters keys the caller supplies are kept and scaled, and the
                // module receives them in one SetNormalizedLifts call.
                normalizedLifts.Add(value.Key, (uint)Math.Round(normalizedLiftCounters[value.Key] / NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }
            
            Product.GetMpcModules().First().SetNormalizedLifts(normalizedLifts);
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public Dictionary<LiftCounters, uint> GetHeavyLiftCounters()
        {
            // Heavy and overload lift counters, like total lifts, need no scaling and pass
            // straight through in both directions.
            return Product.GetMpcModules().First().GetHeavyLifts();
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public void SetHeavyLiftCounters(Dictionary<LiftCounters, uint> heavyLiftCounters)
        {
            Product.GetMpcModules().First().SetHeavyLifts(heavyLiftCounters);
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public Dictionary<LiftCounters, uint> GetOverloadLiftCounters()
        {
            return Product.GetMpcModules().First().GetOverloadLifts();
        }

        /// <inheritdoc cref="StatisticsMpc"/>
        public void SetOverloadLiftCounters(Dictionary<LiftCounters, uint> overloadLiftCounters)
        {
            Product.GetMpcModules().First().SetOverloadLifts(overloadLiftCounters);
        }
    }
}
