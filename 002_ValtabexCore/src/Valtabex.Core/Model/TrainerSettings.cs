/*
 * Holds the trainer feature's state: an enabled flag, a maximum training time and an expiration
 * date, all nullable.
 */
using System;

namespace Valtabex.Core.Model
{
    public struct TrainerSettings
    {
        /// <summary>
        /// The setter is internal and the public constructor always leaves this null, so outside
        /// this assembly it can only be read.
        /// </summary>
        public bool? Enabled { get; internal set; }
        public UInt16? MaxTrainingTime;
        public DateTime? ExpirationDate;
        internal TrainerSettings(bool? enabled=null, UInt16? maxTrainingTime=null, DateTime? expirationDate=null)
        {
            Enabled = enabled;
            MaxTrainingTime = maxTrainingTime;
            ExpirationDate = expirationDate;
        }

        public TrainerSettings(UInt16? maxTrainingTime=null, DateTime? expirationDate=null)
        {
            Enabled = null;
            MaxTrainingTime = maxTrainingTime;
            ExpirationDate = expirationDate;
        }
    }
}
