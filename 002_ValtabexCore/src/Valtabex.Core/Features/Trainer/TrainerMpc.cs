using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;

namespace Valtabex.Core.Features.Trainer
{
    /// <remarks>
    /// The trainer is saved in units of 1000.
    /// Therefore the raw trainer counter is internally alway multiplied by 0.001 from and to Mpc.
    /// This is handled in this class, so the lift counters represents the true value of lifts
    /// </remarks>
    public class TrainerMpc : ITrainer
    {
        private const double NormalizedLiftFactor = 0.001;

        /// <inheritdoc cref="IFeature.Product"/>
        public Product Product { get; set; }

        /// <inheritdoc cref="TrainerMpc"/>
        public Dictionary<LiftCounters, uint> GetNormalizedTrainerLifts()
        {
            Dictionary<LiftCounters, uint> lifts = Product.GetMpcModules().First().GetNormalizedTrainerLifts();
            Dictionary<LiftCounters, uint> normalizedLifts = new Dictionary<LiftCounters, uint>();

            // Division by 1000,
            foreach (var value in lifts)
            {
                normalizedLifts.Add(value.Key, (uint)Math.Round(lifts[value.Key] * NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }

            return normalizedLifts;
        }

        /// <inheritdoc cref="TrainerMpc"/>
        public Dictionary<LiftCounters, uint> GetTrainerCounters()
        {
            return Product.GetMpcModules().First().GetTrainerCounters();
        }

        /// <inheritdoc cref="TrainerMpc"/>
        public Dictionary<LiftCounters, uint> GetTrainerTimeCounters()
        {
            return Product.GetMpcModules().First().GetTrainerTimeCounters();
        }

        /// <inheritdoc cref="TrainerMpc"/>
        public void SetNormalizedTrainerLifts(Dictionary<LiftCounters, uint> normalizedTrainerCounters)
        {
            Dictionary<LiftCounters, uint> normalizedLifts = new Dictionary<LiftCounters, uint>();

            // Multiplication by 1000,
            foreach (var value in normalizedTrainerCounters)
            {
                normalizedLifts.Add(value.Key, (uint)Math.Round(normalizedTrainerCounters[value.Key] / NormalizedLiftFactor, MidpointRounding.AwayFromZero));
            }

            Product.GetMpcModules().First().SetNormalizedTrainerLifts(normalizedLifts);
        }

        /// <inheritdoc cref="TrainerMpc"/>
        public void SetTrainerCounters(Dictionary<LiftCounters, uint> trainerCounters)
        {
            Product.GetMpcModules().First().SetTrainerCounters(trainerCounters);
        }

        /// <inheritdoc cref="TrainerMpc"/>
        public void SetTrainerTimeCounters(Dictionary<LiftCounters, uint> trainerTimeCounters)
        {
            Product.GetMpcModules().First().SetTrainerTimeCounters(trainerTimeCounters);
        }
    }
}
