/*
 * Exposes the trainer counters of a third-generation product through ITrainer. Each counter is a
 * one-entry dictionary keyed by LiftCounters.LifetimeCounter, mapped to a MotorsafetyCounter on
 * the first motor safety module from Product. Normalized training lifts are kept on the module in
 * thousandths, so that read divides by 1000 and that write multiplies by 1000, both rounding away
 * from zero. Training counts and training time pass through unchanged. Setters write only the
 * LifetimeCounter entry and ignore every other key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;

namespace Valtabex.Core.Features.Trainer
{
    public class TrainerThirdGen : ITrainer
    {
        /// <summary>
        /// Example: a stored 2400 reads as 2.4, which rounds to 2, and writing 2 back stores 2000.
        /// </summary>
        private const double NormalizedLiftFactor = 0.001;

        /// <inheritdoc cref="IFeature.Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public Dictionary<LiftCounters, uint> GetNormalizedTrainerLifts()
        {
            // Multiplying a uint by a double promotes it to double, so the scaling runs in
            // floating point before the rounded result is cast back.
            uint lifts = Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.NormalisedTrainingsLife);
            lifts = (uint)Math.Round(lifts * NormalizedLiftFactor, MidpointRounding.AwayFromZero);

            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, lifts }
            };
        }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public Dictionary<LiftCounters, uint> GetTrainerCounters()
        {
            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.NumberOfTrainingsLife) }
            };
        }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public Dictionary<LiftCounters, uint> GetTrainerTimeCounters()
        {
            // Training time is returned in the module's own units, with no scaling.
            return new Dictionary<LiftCounters, uint>()
            {
                { LiftCounters.LifetimeCounter, Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.TotalTrainingTimeLife) }
            };
        }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public void SetNormalizedTrainerLifts(Dictionary<LiftCounters, uint> normalizedTrainerLifts)
        {
            foreach (var normalizedTrainerLift in normalizedTrainerLifts)
            {
                switch (normalizedTrainerLift.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        // Inputs must stay at or below 4294967 for the value times 1000 to fit in
                        // uint.
                        uint newNormalizedLifetimeCounter = (uint)Math.Round(normalizedTrainerLift.Value / NormalizedLiftFactor, MidpointRounding.AwayFromZero);
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.NormalisedTrainingsLife, newNormalizedLifetimeCounter);
                        break;
                    // ServiceCounter and CLMCounter have no trainer counterpart on the module, so
                    // those entries are dropped without any write.
                    case LiftCounters.ServiceCounter:
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public void SetTrainerCounters(Dictionary<LiftCounters, uint> trainerCounters)
        {
            // An empty dictionary, or one without LifetimeCounter, leaves the module unchanged.
            foreach (var trainerCounter in trainerCounters)
            {
                switch (trainerCounter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.NumberOfTrainingsLife, trainerCounter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }

        /// <inheritdoc cref="TrainerThirdGen"/>
        public void SetTrainerTimeCounters(Dictionary<LiftCounters, uint> trainerTimeCounters)
        {
            foreach (var trainerTimeCounter in trainerTimeCounters)
            {
                switch (trainerTimeCounter.Key)
                {
                    case LiftCounters.LifetimeCounter:
                        Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.TotalTrainingTimeLife, trainerTimeCounter.Value);
                        break;
                    case LiftCounters.ServiceCounter:
                    case LiftCounters.CLMCounter:
                    default:
                        break;
                }
            }
        }
    }
}
