/*
 * Reads and writes the lift statistics held on a product's motor safety module, moving them
 * between that module's MotorsafetyCounter slots and the dictionaries keyed by LiftCounters or
 * ServiceCounters. Each getter builds a fresh dictionary from the module, and each setter walks
 * the caller's dictionary and writes only the keys it recognises. Normalized counters are scaled
 * by 1/1000 on the way out and by 1000 on the way back in; every other counter passes through
 * unchanged. Product must be assigned before any call, because every method reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.Features.Statistics
{
    /// <summary>
    /// Keeps no counter values of its own. Every call reads or writes the module directly, so two
    /// calls in a row can see different values if the module changes in between.
    /// </summary>
    internal class StatisticsThirdGen : IStatistics
    {
        /// <summary>
        /// Normalized counters are stored on the module 1000 times larger than the value exposed
        /// here. Multiplying by this factor reads them, and dividing by it writes them.
        /// </summary>
        private const double NormalizedLiftFactor = 0.001;

        /// <summary>
        /// Every method calls GetMotorSafetyModules().First() on this product. A null Product
        /// throws NullReferenceException, and a product with no modules makes First() throw
        /// InvalidOperationException.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Returns exactly two entries, Lifetime and Service; the low battery counters have no CLM
        /// entry.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetLowBatteryCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {
                    LiftCounters.LifetimeCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.LowbatteryLife)
                },
                {
                    LiftCounters.ServiceCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.LowbatteryService)
                }
            };

            return counters;
        }

        /// <summary>
        /// Keys other than LifetimeCounter and ServiceCounter fall through the switch and are
        /// ignored. A key missing from the dictionary leaves its module counter unchanged, so
        /// passing only ServiceCounter resets the service count but keeps the lifetime count.
        /// </summary>
        public void SetLowBatteryCounters(Dictionary<LiftCounters, uint> lowBatteryCounters)
        {
            foreach (var counter in lowBatteryCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.LowbatteryLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.LowbatteryService, counter.Value);
                        break;
                }   
            }
        }

        /// <summary>
        /// Same two-entry shape as the low battery getter, read from the critical battery slots.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetCriticalBatteryCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {
                    LiftCounters.LifetimeCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.CritbatteryLife)
                },
                {
                    LiftCounters.ServiceCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.CritbatteryService)
                }
            };

            return counters;
        }

        /// <summary>
        /// Only the Lifetime and Service keys are written; a CLMCounter entry is silently skipped.
        /// </summary>
        public void SetCriticalBatteryCounters(Dictionary<LiftCounters, uint> criticalBatteryCounters)
        {
            foreach (var counter in criticalBatteryCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.CritbatteryLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.CritbatteryService, counter.Value);
                        break;
                }  
            }
        }

        /// <summary>
        /// Lifetime and Service counts of failed hoists, returned as stored with no scaling.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetHoistErrorsCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {
                    LiftCounters.LifetimeCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HoistfailedLife)
                },
                {
                    LiftCounters.ServiceCounter,
                    this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HoistfailedService)
                }
            };

            return counters;
        }

        /// <summary>
        /// Writes the failed-hoist slots for the two recognised keys only. An empty dictionary
        /// writes nothing.
        /// </summary>
        public void SetHoistErrorsCounters(Dictionary<LiftCounters, uint> errorCounters)
        {
            foreach (var counter in errorCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HoistfailedLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HoistfailedService, counter.Value);
                        break;
                } 
            }
        }

        /// <summary>
        /// Each value is the normalized amount since the named maintenance event, divided by 1000
        /// and rounded. ServicePerformed reads the same Normsinceservice slot that
        /// GetNormalizedLiftCounters returns as ServiceCounter.
        /// </summary>
        public Dictionary<ServiceCounters, uint> GetHoistServiceCounters()
        {
            var counters = new Dictionary<ServiceCounters, uint>();
            // Pairs each exposed key with its module slot. Because the keys are unique, the Add
            // calls below cannot throw for duplicates.
            var countersMap = new Dictionary<ServiceCounters, MotorsafetyCounter>
            {
                {ServiceCounters.ServicePerformed, MotorsafetyCounter.Normsinceservice},
                {ServiceCounters.StrapChanged, MotorsafetyCounter.Normsincestrpchng},
                {ServiceCounters.BeltChanged, MotorsafetyCounter.Normsincebeltchng},
                {ServiceCounters.BatteryChanged, MotorsafetyCounter.Normsincebattchng},
            };

            foreach (var counter in countersMap)
            {
                var motorSafetyCounter = this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(counter.Value);

                // Example: a stored 2500 becomes 2.5 and rounds away from zero to 3, while 2499
                // gives 2.499 and rounds to 2. Precision below 1000 is lost, so writing 3 back
                // later stores 3000, not 2500.
                motorSafetyCounter = ((uint)Math.Round((motorSafetyCounter * NormalizedLiftFactor), MidpointRounding.AwayFromZero));
                
                counters.Add(counter.Key, motorSafetyCounter);
            }

            return counters;
        }

        /// <summary>
        /// Reverses the scaling of GetHoistServiceCounters. Writing ServicePerformed also changes
        /// the value GetNormalizedLiftCounters reports as ServiceCounter, since both use
        /// Normsinceservice.
        /// </summary>
        public void SetHoistServiceCounters(Dictionary<ServiceCounters, uint> serviceCounters)
        {
            foreach (var counter in serviceCounters)
            {
                // Dividing by 0.001 multiplies by 1000, so 3 becomes 3000. Inputs above 4294967
                // scale past uint.MaxValue and do not fit the uint cast. The result is computed
                // before the switch, so it is computed even for keys the switch ignores.
                var recalculatedCounter = ((uint)Math.Round((counter.Value / NormalizedLiftFactor), MidpointRounding.AwayFromZero));
                switch (counter.Key)
                {
                    case ServiceCounters.ServicePerformed:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normsinceservice, recalculatedCounter);
                        break;
                    case ServiceCounters.StrapChanged:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normsincestrpchng, recalculatedCounter);
                        break;
                    case ServiceCounters.BeltChanged:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normsincebeltchng, recalculatedCounter);
                        break;
                    case ServiceCounters.BatteryChanged:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normsincebattchng, recalculatedCounter);
                        break;
                }   
            }
        }

        /// <summary>
        /// Unlike the battery and hoist-error getters, the total lift counters carry a third
        /// CLMCounter entry. Values are returned as stored.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetTotalLiftCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.LifetimeCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.TotalliftsLife)},
                {LiftCounters.ServiceCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.TotalliftsService)},
                {LiftCounters.CLMCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.TotalliftsClm)}
            };

            return counters;
        }

        /// <summary>
        /// Set the TotalLifts Counters.
        /// </summary>
        public void SetTotalLiftCounters(Dictionary<LiftCounters, uint> totalLiftCounters)
        {
            // Handles all three LiftCounters keys and writes each raw value unchanged. The order
            // of writes follows the dictionary's enumeration, and no write depends on another.
            foreach (var counter in totalLiftCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.TotalliftsLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.TotalliftsService, counter.Value);
                        break;
                    case LiftCounters.CLMCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.TotalliftsClm, counter.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns three scaled entries. Lifetime comes from Normlifts, CLM from NormalliftsClm,
        /// and Service from Normsinceservice, which is also the ServicePerformed value in
        /// GetHoistServiceCounters.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetNormalizedLiftCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>();
            // Note that the ServiceCounter slot here is the same module counter used by the
            // service-performed entry of the hoist service map.
            var countersMap = new Dictionary<LiftCounters, MotorsafetyCounter>
            {
                {LiftCounters.LifetimeCounter, MotorsafetyCounter.Normlifts},
                {LiftCounters.ServiceCounter, MotorsafetyCounter.Normsinceservice},
                {LiftCounters.CLMCounter, MotorsafetyCounter.NormalliftsClm},
            };

            foreach (var counter in countersMap)
            {
                var motorSafetyCounter = this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(counter.Value);

                // Same rounding as the hoist service getter. A stored 1499 gives 1.499 and reads
                // as 1, while 1500 reads as 2.
                motorSafetyCounter = ((uint) Math.Round((motorSafetyCounter * NormalizedLiftFactor), MidpointRounding.AwayFromZero));

                counters.Add(counter.Key, motorSafetyCounter);
            }

            return counters;
        }

        /// <summary>
        /// Writes each recognised key after scaling by 1000. Setting ServiceCounter here overwrites
        /// the ServicePerformed value seen by GetHoistServiceCounters.
        /// </summary>
        public void SetNormalizedLiftCounters(Dictionary<LiftCounters, uint> normalizedLiftCounters)
        {
            foreach (var counter in normalizedLiftCounters)
            {
                // Example: 7 becomes 7000. The value is exact whenever the input is small enough
                // that the product fits a uint.
                var recalculatedCounter = ((uint) Math.Round((counter.Value / NormalizedLiftFactor), MidpointRounding.AwayFromZero));
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normlifts, recalculatedCounter);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Normsinceservice, recalculatedCounter);
                        break;
                    case LiftCounters.CLMCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.NormalliftsClm, recalculatedCounter);
                        break;
                }  
            }
        }

        /// <summary>
        /// Lifetime, Service and CLM counts of heavy lifts, returned unscaled from their own slots.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetHeavyLiftCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.LifetimeCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsLife)},
                {LiftCounters.ServiceCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsService)},
                {LiftCounters.CLMCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsClm)}
            };

            return counters;
        }

        /// <summary>
        /// Unrecognised keys are ignored, and any key that is absent leaves its heavy-lift slot
        /// untouched.
        /// </summary>
        public void SetHeavyLiftCounters(Dictionary<LiftCounters, uint> heavyLiftCounters)
        {
            foreach (var counter in heavyLiftCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsService, counter.Value);
                        break;
                    case LiftCounters.CLMCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.HeavyliftsClm, counter.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Lifetime, Service and CLM overload counts, returned unscaled from their own slots.
        /// </summary>
        public Dictionary<LiftCounters, uint> GetOverloadLiftCounters()
        {
            var counters = new Dictionary<LiftCounters, uint>
            {
                {LiftCounters.LifetimeCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.OverloadLife)},
                {LiftCounters.ServiceCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.OverloadService)},
                {LiftCounters.CLMCounter, this.Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.OverloadClm)}
            };

            return counters;
        }

        /// <summary>
        /// Writes the overload slots for the three recognised keys only. Each write fetches the
        /// first module again rather than reusing one fetched earlier.
        /// </summary>
        public void SetOverloadLiftCounters(Dictionary<LiftCounters, uint> overloadLiftCounters)
        {
            foreach (var counter in overloadLiftCounters)
            {
                switch (counter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.OverloadLife, counter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.OverloadService, counter.Value);
                        break;
                    case LiftCounters.CLMCounter:
                        this.Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.OverloadClm, counter.Value);
                        break;
                }
            }
        }
    }
}
