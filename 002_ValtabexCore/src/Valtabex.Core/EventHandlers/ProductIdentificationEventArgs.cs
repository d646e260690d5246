/*
 * Reports identification progress as completed steps out of total steps. Result is passed only
 * once the run ends and defaults to null. Both counts are stored exactly as given.
 */
using System;
using Valtabex.Core.Identification;

namespace Valtabex.Core.EventHandlers
{
    public class ProductIdentificationEventArgs : EventArgs
    {
        public ProductIdentificationEventArgs(int totalSteps, int completedSteps, IdentificationResult result = null)
        {
            TotalSteps = totalSteps;
            CompletedSteps = completedSteps;
            Result = result;
        }

        public int TotalSteps { get; }

        public int CompletedSteps { get; }

        /// <summary>The outcome, once the identification has ended; null while it runs.</summary>
        public IdentificationResult Result { get; }
    }
}
