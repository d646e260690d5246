/*
 * Feature contract for weekly lift statistics as ushort values, their reset date, and clearing
 * them.
 */
using System;

namespace Valtabex.Core.Features.Clm
{
    public interface IClm : IFeature
    {
        DateTime GetStatisticsResetDate();

        void SetStatisticsResetDate(DateTime time);

        ushort GetTotalLiftsLastWeek();

        ushort GetAvgLiftPerWeek();

        void ClearWeeklyStatistics();
    }
}
