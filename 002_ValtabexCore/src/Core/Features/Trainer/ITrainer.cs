/*
 * Declares the trainer counter feature as three getter and setter pairs: trainer counters,
 * normalized trainer lifts and trainer time counters. Each pair exchanges a LiftCounters-keyed
 * dictionary of uint values.
 */
using System.Collections.Generic;

using Valtabex.Core.Enums;

namespace Valtabex.Core.Features.Trainer
{
    public interface ITrainer : IFeature
    {
        Dictionary<LiftCounters, uint> GetTrainerCounters();
        void SetTrainerCounters(Dictionary<LiftCounters, uint> trainerCounters);

        Dictionary<LiftCounters, uint> GetNormalizedTrainerLifts();
        void SetNormalizedTrainerLifts(Dictionary<LiftCounters, uint> normalizedTrainerCounters);

        Dictionary<LiftCounters, uint> GetTrainerTimeCounters();
        void SetTrainerTimeCounters(Dictionary<LiftCounters, uint> trainerTimeCounters);
    }
}
