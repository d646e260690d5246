using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.TrainerLog;
using Valtabex.Core.Model;
using Valtabex.Message.Exceptions;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Core calls of the Info screen (InfoModel) over the MPC stand-in (and the ThirdGen one where the same checks apply):
    /// statistics, hoist time, the CLM and trainer logs, Reset statistics, and the errors its buttons handle.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class InfoTests
    {
        /// <summary>
        /// Each counter takes the entry of a value array at its enum value's index, so these three
        /// must index the MPC arrays in this order.
        /// </summary>
        private static readonly LiftCounters[] Counters = { LiftCounters.LifetimeCounter, LiftCounters.ServiceCounter, LiftCounters.CLMCounter };

        // The day count since 2000-01-01 the ThirdGen motorsafety holds as the statistics reset date (Dayssincereset).
        private const ushort DaysSinceReset = 0x0038;

        private static void WithMpcHoist(Action<HoistState, Product> test) => WithHoist(HoistGeneration.Mpc, test);

        private static void WithHoist(HoistGeneration generation, Action<HoistState, Product> test)
        {
            var state = HoistState.Default(generation);
            if (generation == HoistGeneration.ThirdGen)
            {
                state.EeParameters[DaysSinceReset] = 8800; // the default ThirdGen state does not hold it (see README)
            }
            TestHelpers.WithHoist(state, product => test(state, product));
        }

        /// <summary>
        /// Scales each value and rounds half away from zero before casting to uint. For example,
        /// 1500 with factor 0.001 gives 1.5, which becomes 2, and 98765 gives 98.765, which becomes
        /// 99.
        /// </summary>
        private static Dictionary<LiftCounters, uint> ByCounter(uint[] values, double factor = 1) =>
            Counters.ToDictionary(c => c, c => (uint)Math.Round(values[(int)c] * factor, MidpointRounding.AwayFromZero));

        // A ThirdGen hoist's counters: the motorsafety's EEPROM counters of these numbers, lifetime first.
        private static Dictionary<LiftCounters, uint> ByCounter(HoistState state, double factor, params ushort[] numbers) =>
            ByCounter(numbers.Select(n => state.EeCounters[n]).Concat(new uint[3]).Take(3).ToArray(), factor)
                .Where(x => (int)x.Key < numbers.Length).ToDictionary(x => x.Key, x => x.Value);

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void The_statistics_and_the_hoist_time_the_Info_screen_reads_are_the_hoists(HoistGeneration generation)
        {
            WithHoist(generation, (state, product) =>
            {
                var thirdGen = generation == HoistGeneration.ThirdGen;
                Assert.True(product.HasRtc());
                // The hoist time comes from a different settings feature per generation, and both
                // must match the state's HoistTime.
                Assert.Equal(state.HoistTime, thirdGen ? product.GetFeature<ISettingsThirdGen>().GetHoistDateTime() : product.GetFeature<ISettingsMpc>().GetHoistDateTime());

                var statistics = product.GetFeature<IStatistics>();
                // For ThirdGen, EEPROM counters 1, 13 and 23 become the lifetime, service and CLM
                // entries in that order; for MPC, the array's first three entries are used the
                // same way.
                Assert.Equal(thirdGen ? ByCounter(state, 1, 1, 13, 23) : ByCounter(state.TotalLifts), statistics.GetTotalLiftCounters());
                // Normalized lifts are reported in thousandths of the stored value, hence the
                // 0.001 factor on both sides.
                Assert.Equal(thirdGen ? ByCounter(state, 0.001, 7, 8, 24) : ByCounter(state.NormalizedLifts, 0.001), statistics.GetNormalizedLiftCounters());
                Assert.Equal(thirdGen ? ByCounter(state, 1, 3, 15, 25) : ByCounter(state.HeavyLifts), statistics.GetHeavyLiftCounters());
                Assert.Equal(thirdGen ? ByCounter(state, 1, 11, 16, 26) : ByCounter(state.OverloadLifts), statistics.GetOverloadLiftCounters());

                var clm = product.GetFeature<IClm>();
                // A ThirdGen hoist stores the reset date as a day count from the base date. The
                // MPC stores it as Unix seconds in the third FirstLift entry, read here as UTC.
                Assert.Equal(thirdGen ? new DateTime(2000, 1, 1).AddDays(state.EeParameters[DaysSinceReset]) : DateTimeOffset.FromUnixTimeSeconds(state.FirstLift[2]).UtcDateTime,
                    clm.GetStatisticsResetDate());
                // The weekly total is the sum of the per-day values the state holds.
                Assert.Equal(state.LiftsLastWeek.Sum(x => x), clm.GetTotalLiftsLastWeek());
                Assert.Equal(state.AverageLiftsPerWeek, clm.GetAvgLiftPerWeek());
                Assert.Equal(thirdGen ? state.EeCounters[21] : state.ScaleTarings[2], product.GetFeature<IScale>().GetNumberOfTare());

                var trainer = product.GetFeature<ITrainer>();
                // With a single EEPROM number, the ThirdGen overload pads the values with zeros to
                // three and then keeps only the keys below the count of numbers. For example,
                // number 33 yields a dictionary with just LifetimeCounter, which the trainer must
                // then return.
                Assert.Equal(thirdGen ? ByCounter(state, 1, 33) : ByCounter(state.TrainerCounters), trainer.GetTrainerCounters());
                Assert.Equal(thirdGen ? ByCounter(state, 0.001, 35) : ByCounter(state.NormalizedTrainerLifts, 0.001), trainer.GetNormalizedTrainerLifts());
                Assert.Equal(thirdGen ? ByCounter(state, 1, 34) : ByCounter(state.TrainerTimeS), trainer.GetTrainerTimeCounters());
            });
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void The_CLM_log_downloads_as_the_hoist_holds_it_with_progress_and_is_empty_after_Clear(HoistGeneration generation)
        {
            WithHoist(generation, (state, product) =>
            {
                var progress = new List<int>();
                if (generation == HoistGeneration.ThirdGen)
                {
                    var expectedThirdGen = state.ClmLogThirdGen.ToList();
                    var liftLogThirdGen = product.GetFeature<ILiftLogThirdGen>();

                    // The progress callback records only the total, so the assertions check how
                    // often it fires and with what count.
                    var logsThirdGen = liftLogThirdGen.GetAllCLMLogs((currentLog, totalLogs) => progress.Add(totalLogs));

                    // The hoist's ThirdGen log indexes are compared one lower in the result, so
                    // the first stored entry has index 0 after download.
                    Assert.Equal(expectedThirdGen.Select(x => ((int)x.Index - 1, x.Finished, (double)x.DurationS, (int)x.WeightHg, (double)x.HeightCm)),
                        logsThirdGen.Select(x => (x.Index, x.DateTimeFinished, x.Duration.TotalSeconds, x.WeightHg, x.DistanceCm)));
                    Assert.Equal(new[] { expectedThirdGen.Count }, progress); // once per block after the first

                    liftLogThirdGen.ClearAllCLMLogs();

                    Assert.Empty(state.ClmLogThirdGen);
                    Assert.Empty(liftLogThirdGen.GetAllCLMLogs());
                    return;
                }

                var expected = state.ClmLog.ToList();
                var liftLog = product.GetFeature<ILiftLogMpc>();

                var logs = liftLog.GetAllCLMLogs((currentLog, totalLogs) => progress.Add(totalLogs));

                // The MPC log time is stored as Unix seconds. The downloaded DateTime is treated
                // as UTC with a zero offset and converted back for the comparison.
                Assert.Equal(expected.Select(x => (x.LogId, x.WeightG, x.AbsDistanceMm, x.DurationMs, x.Type, (long)x.LogTime)),
                    logs.Select(x => (x.LogId, x.WeightG, x.DistanceMm, x.DurationMs, x.LogType, new DateTimeOffset(x.LogTimeFinished, TimeSpan.Zero).ToUnixTimeSeconds())));
                // The MPC download reports once per log entry, each time with the total, so three
                // entries give three calls with the value 3.
                Assert.Equal(Enumerable.Repeat(expected.Count, expected.Count), progress);

                liftLog.ClearAllCLMLogs();

                Assert.Empty(state.ClmLog);
                Assert.Empty(liftLog.GetAllCLMLogs());
            });
        }

        [Fact]
        public void The_trainer_log_browses_and_downloads_as_the_hoist_holds_it_and_is_empty_after_Clear()
        {
            WithMpcHoist((state, product) =>
            {
                var trainerLog = product.GetFeature<ITrainerLog>();
                // The first and latest log are compared by LogId with the first and last entries
                // of the state's list, which therefore must be ordered by LogId.
                Assert.Equal(state.TrainerLog.First().LogId, trainerLog.GetFirstTrainerLog().LogId);
                Assert.Equal(state.TrainerLog.Last().LogId, trainerLog.GetLatestTrainerLog().LogId);
                Assert.Equal(state.TrainerLog[0].WeightG, trainerLog.GetTrainerLog(state.TrainerLog[0].LogId).WeightG);

                // A null progress callback is accepted, and the download still returns every
                // entry.
                var logs = trainerLog.GetAllTrainerLogs(null);

                // DurationS is cast to ushort on the downloaded side so that both tuples have the
                // same element types.
                Assert.Equal(state.TrainerLog.Select(x => (x.LogId, x.WeightG, x.DurationS, x.Battery1State, x.Battery1EndVoltageMv, x.Battery2State, x.Battery2EndVoltageMv)),
                    logs.Select(x => (x.LogId, x.WeightG, (ushort)x.DurationS, x.Battery1State, x.Battery1EndVoltageMv, x.Battery2State, x.Battery2EndVoltageMv)));

                trainerLog.ClearAllTrainerLogs();

                Assert.Empty(state.TrainerLog);
                Assert.Empty(trainerLog.GetAllTrainerLogs(null));
            });
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void Reset_statistics_zeroes_the_since_last_reset_counters_and_the_week_and_keeps_the_others(HoistGeneration generation)
        {
            WithHoist(generation, (state, product) =>
            {
                var thirdGen = generation == HoistGeneration.ThirdGen;
                // The lifetime and service counters are captured before the reset, so it can be
                // shown afterwards that they were left as they were.
                var lifetime = thirdGen ? state.EeCounters[1] : state.TotalLifts[0];
                var service = thirdGen ? state.EeCounters[15] : state.HeavyLifts[1];
                // A two-second margin on each side covers the MPC storing the reset time in whole
                // seconds.
                var before = DateTime.UtcNow.AddSeconds(-2);

                // The Core calls of InfoModel.ResetClmStatistics and ResetTrainerStatistics (Reset statistics).
                var clm = product.GetFeature<IClm>();
                var statistics = product.GetFeature<IStatistics>();
                var trainer = product.GetFeature<ITrainer>();
                clm.ClearWeeklyStatistics();
                clm.SetStatisticsResetDate(DateTime.UtcNow);
                // Each setter gets a dictionary with only the CLM entry, so only that counter is
                // written and the lifetime and service counters must keep their values.
                statistics.SetTotalLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                statistics.SetNormalizedLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                statistics.SetHeavyLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                statistics.SetOverloadLiftCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                product.GetFeature<IScale>().SetNumberOfTare(0);
                trainer.SetNormalizedTrainerLifts(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                trainer.SetTrainerCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });
                trainer.SetTrainerTimeCounters(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, 0 } });

                // The two generations keep the results in different places, so each branch checks
                // its own storage.
                if (thirdGen)
                {
                    // The CLM total, normalized, heavy and overload lifts and the weighings; the reset date in days.
                    Assert.All(new ushort[] { 23, 24, 25, 26, 21 }, x => Assert.Equal(0u, state.EeCounters[x]));
                    // A ThirdGen hoist stores only whole days, so the reset date reads back as
                    // today's date at midnight.
                    Assert.Equal(DateTime.UtcNow.Date, clm.GetStatisticsResetDate());
                }
                else
                {
                    // The CLM entry of each MPC counter array, at index 2, must be zero after the
                    // reset.
                    Assert.All(new[] { state.TotalLifts, state.NormalizedLifts, state.HeavyLifts, state.OverloadLifts, state.ScaleTarings,
                        state.TrainerCounters, state.NormalizedTrainerLifts, state.TrainerTimeS }, x => Assert.Equal(0u, x[2]));
                    Assert.InRange(clm.GetStatisticsResetDate(), before, DateTime.UtcNow.AddSeconds(2));
                }
                Assert.All(state.LiftsLastWeek, x => Assert.Equal(0, x));
                Assert.Equal(0, clm.GetTotalLiftsLastWeek());
                // The lifetime and service values read back must equal the ones captured before
                // the reset.
                Assert.Equal(lifetime, statistics.GetTotalLiftCounters()[LiftCounters.LifetimeCounter]);
                Assert.Equal(service, statistics.GetHeavyLiftCounters()[LiftCounters.ServiceCounter]);
            });
        }

        [Fact]
        public void A_cancelled_download_stops_with_OperationCanceled_and_a_silent_hoist_with_NoResponse()
        {
            WithMpcHoist((state, product) =>
            {
                // The token is cancelled before either download starts, so each call must stop
                // with OperationCanceledException instead of returning a partial log.
                using var cancelled = new CancellationTokenSource();
                cancelled.Cancel();
                Assert.Throws<OperationCanceledException>(() => product.GetFeature<ILiftLogMpc>().GetAllCLMLogs(null, cancelled.Token));
                Assert.Throws<OperationCanceledException>(() => product.GetFeature<ITrainerLog>().GetAllTrainerLogs(null, cancelled.Token));

                state.Modules.Clear(); // the hoist stops answering
                Assert.Throws<NoResponseException>(() => product.GetFeature<IStatistics>().GetTotalLiftCounters());
            });
        }
    }
}
