/*
 * Provides lift statistics for third-generation products by splitting the work between modules.
 * The statistics reset date is read from and written to the first Motorsafety module. Weekly lift
 * counts, and their clearing, go to the first communication module.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen;
using System;
using System.Linq;

namespace Valtabex.Core.Features.Clm
{
    internal class ClmThirdGen : IClm
    {
        public Product Product { get; set; }

        public DateTime GetStatisticsResetDate()=> Product.GetMotorSafetyModules().First().GetStatisticsResetDate();

        public void SetStatisticsResetDate(DateTime time)=> Product.GetMotorSafetyModules().First().SetStatisticsResetDate(time);

        public ushort GetTotalLiftsLastWeek() => Product.GetCommModules().First().GetTotalLiftsLastWeek();

        public ushort GetAvgLiftPerWeek() => Product.GetCommModules().First().GetAvgLiftPerWeek();

        public void ClearWeeklyStatistics() => Product.GetCommModules().First().ClearWeeklyStatistics();
    }
}
