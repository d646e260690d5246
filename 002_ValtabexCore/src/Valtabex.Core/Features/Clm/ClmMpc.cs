/*
 * Implements IClm by forwarding each call to the product's first MPC module, treating the CLM
 * counter's first-lift date as the statistics reset date.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using System;
using System.Linq;

namespace Valtabex.Core.Features.Clm
{
    internal class ClmMpc : IClm
    {
        /// <summary>
        /// Set this before calling any other member; First() throws InvalidOperationException when
        /// the product has no MPC modules.
        /// </summary>
        public Product Product { get; set; }

        public DateTime GetStatisticsResetDate()=> Product.GetMpcModules().First().GetFirstLiftDateTime()[LiftCounters.CLMCounter];

        public ushort GetTotalLiftsLastWeek() => Product.GetMpcModules().First().GetTotalLiftsLastWeek();

        public ushort GetAvgLiftPerWeek() => Product.GetMpcModules().First().GetAvgLiftPerWeek();

        public void ClearWeeklyStatistics() => Product.GetMpcModules().First().ClearWeeklyStatistics();

        /// <summary>
        /// Supplies a date only for CLMCounter.
        /// </summary>
        public void SetStatisticsResetDate(DateTime time) => Product.GetMpcModules().First().SetFirstLiftDateTime(new System.Collections.Generic.Dictionary<LiftCounters, DateTime>
        {
            { LiftCounters.CLMCounter, time }
        });
    }
}
