/*
 * Reads and writes the low-battery, critical-battery and hoist-failure counters of a
 * third-generation product. It does this by mapping each LiftCounters key onto a
 * MotorsafetyCounter of the first motor safety module that Product returns. Each getter builds a
 * dictionary with only LifetimeCounter and ServiceCounter, and each setter writes back only those
 * two keys, so every read has a matching write. Product must be assigned before any call, and
 * every access goes through First(), which throws InvalidOperationException if there is no motor
 * safety module.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Features.Statistics
{
    internal class StatisticsLegacyThirdGen : IStatisticsLegacy
    {
        /// <inheritdoc cref="IStatisticsLegacy.Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public Dictionary<LiftCounters, uint> GetLowBatteryCounters()
        {
            // Each entry queries the module through its own call. CLMCounter is never included, so
            // indexing the result by that key throws KeyNotFoundException.
            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.LowbatteryLife) },
                { LiftCounters.ServiceCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.LowbatteryService) }
            };
        }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public void SetLowBatteryCounters(Dictionary<LiftCounters, uint> lowBatteryCounters)
        {
            // Only keys present in the argument are written. A dictionary holding just
            // ServiceCounter overwrites the service count and leaves the lifetime count as it is
            // on the module, and an empty dictionary writes nothing.
            foreach (var lowBatteryCounter in lowBatteryCounters)
            {
                switch (lowBatteryCounter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.LowbatteryLife, lowBatteryCounter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.LowbatteryService, lowBatteryCounter.Value);
                        break;
                    // CLMCounter and any other key have no motor safety counter in this mapping,
                    // so they are skipped without any error.
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public Dictionary<LiftCounters, uint> GetCriticalBatteryCounters()
        {
            // Same shape as the low-battery read, but it uses the critical-battery lifetime and
            // service counters; the values are returned unscaled.
            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.CritbatteryLife) },
                { LiftCounters.ServiceCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.CritbatteryService) }
            };
        }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public void SetCriticalBatteryCounters(Dictionary<LiftCounters, uint> criticalBatteryCounters)
        {
            foreach (var criticalBatteryCounter in criticalBatteryCounters)
            {
                switch (criticalBatteryCounter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.CritbatteryLife, criticalBatteryCounter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.CritbatteryService, criticalBatteryCounter.Value);
                        break;
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public Dictionary<LiftCounters, uint> GetHoistErrorsCounters()
        {
            // Hoist failure counts follow the same two-key mapping, again with no scaling.
            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HoistfailedLife) },
                { LiftCounters.ServiceCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HoistfailedService) }
            };
        }

        /// <inheritdoc cref="StatisticsLegacyThirdGen"/>
        public void SetHoistErrorsCounters(Dictionary<LiftCounters, uint> errorCounters)
        {
            // Keys are applied in dictionary enumeration order with one module write per
            // recognised key, so a two-key dictionary makes two separate writes.
            foreach (var errorCounter in errorCounters)
            {
                switch (errorCounter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HoistfailedLife, errorCounter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HoistfailedService, errorCounter.Value);
                        break;
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }
    }
}
