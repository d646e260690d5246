// Stand-in for the hoist (a device that cannot be had here): the answers to the requests of the Info screen on an
// MPC hoist: the stored lift, taring, first-lift, weekly and trainer counters (Set* changes them, a later Get* reads them
// back), the clock (set and read), and the CLM lift log and trainer log (read by id, first or last; deleted whole); and on an
// SC hoist its lift counters (lifetime and service) and clock.
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Mpc = Valtabex.Message.Hoist.Mpc;
using Sc = Valtabex.Message.Hoist.Sc;
using Shared = Valtabex.Message.Hoist.SharedThirdGenMpc;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private const uint InvalidLogId = 0xFFFFFFFF;

        private static Message AnswerInfo(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            switch (request)
            {
                case Mpc.GetStoredTotalLiftsMessage _:
                    return new Mpc.GetStoredTotalLiftsResponse(Pc, from, s.TotalLifts);
                case Mpc.SetStoredTotalLiftsMessage m:
                    s.TotalLifts = m.TotalLifts;
                    return new Mpc.SetStoredTotalLiftsResponse(Pc, from, s.TotalLifts);
                case Mpc.GetStoredNormalizedLiftsMessage _:
                    return new Mpc.GetStoredNormalizedLiftsResponse(Pc, from, s.NormalizedLifts);
                case Mpc.SetStoredNormalizedLiftsMessage m:
                    s.NormalizedLifts = m.NormalizedLifts;
                    return new Mpc.SetStoredNormalizedLiftsResponse(Pc, from, s.NormalizedLifts);
                case Mpc.GetStoredHeavyLiftsMessage _:
                    return new Mpc.GetStoredHeavyLiftsResponse(Pc, from, s.HeavyLifts);
                case Mpc.SetStoredHeavyLiftsMessage m:
                    s.HeavyLifts = m.HeavyLifts;
                    return new Mpc.SetStoredHeavyLiftsResponse(Pc, from, s.HeavyLifts);
                case Mpc.GetStoredOverloadLiftsMessage _:
                    return new Mpc.GetStoredOverloadLiftsResponse(Pc, from, s.OverloadLifts);
                case Mpc.SetStoredOverloadLiftsMessage m:
                    s.OverloadLifts = m.OverloadLifts;
                    return new Mpc.SetStoredOverloadLiftsResponse(Pc, from, s.OverloadLifts);
                case Mpc.GetStoredScaleTaringCounterMessage _:
                    return new Mpc.GetStoredScaleTaringCounterResponse(Pc, from, s.ScaleTarings);
                case Mpc.SetStoredScaleTaringCounterMessage m:
                    s.ScaleTarings = m.ScaleTaringCounter;
                    return new Mpc.SetStoredScaleTaringCounterResponse(Pc, from, s.ScaleTarings);
                case Mpc.GetStoredFirstLiftMessage _:
                    return new Mpc.GetStoredFirstLiftResponse(Pc, from, s.FirstLift);
                case Mpc.SetStoredFirstLiftMessage m:
                    s.FirstLift = m.FirstLift;
                    return new Mpc.SetStoredFirstLiftResponse(Pc, from, s.FirstLift);
                case Mpc.GetStoredLiftsLastWeekMessage _:
                    return new Mpc.GetStoredLiftsLastWeekResponse(Pc, from, s.LiftsLastWeek);
                case Mpc.SetStoredLiftsLastWeekMessage m:
                    s.LiftsLastWeek = m.LiftsLastWeek;
                    return new Mpc.SetStoredLiftsLastWeekResponse(Pc, from, s.LiftsLastWeek);
                case Shared.AverageWeekMessage _:
                    return new Shared.AverageWeekResponse(Pc, from, s.AverageLiftsPerWeek);
                case Mpc.GetRtcMessage _:
                    return new Mpc.GetRtcResponse(Pc, from, UnixTime(s.HoistTime));
                case Mpc.SetRtcMessage m:
                    s.HoistTime = DateTimeOffset.FromUnixTimeSeconds(m.DateTimeSUnix).UtcDateTime;
                    return new Mpc.SetRtcResponse(Pc, from, UnixTime(s.HoistTime));
                case Mpc.GetStoredTrainerCounterMessage _:
                    return new Mpc.GetStoredTrainerCounterResponse(Pc, from, s.TrainerCounters);
                case Mpc.SetStoredTrainerCounterMessage m:
                    s.TrainerCounters = m.TrainerCounter;
                    return new Mpc.SetStoredTrainerCounterResponse(Pc, from, s.TrainerCounters);
                case Mpc.GetStoredNormalizedTrainerLiftsMessage _:
                    return new Mpc.GetStoredNormalizedTrainerLiftsResponse(Pc, from, s.NormalizedTrainerLifts);
                case Mpc.SetStoredNormalizedTrainerLiftsMessage m:
                    s.NormalizedTrainerLifts = m.NormalizedTrainerLifts;
                    return new Mpc.SetStoredNormalizedTrainerLiftsResponse(Pc, from, s.NormalizedTrainerLifts);
                case Mpc.GetStoredTotalTrainerTimeMessage _:
                    return new Mpc.GetStoredTotalTrainerTimeResponse(Pc, from, s.TrainerTimeS);
                case Mpc.SetStoredTotalTrainerTimeMessage m:
                    s.TrainerTimeS = m.TotalTrainerTimeS;
                    return new Mpc.SetStoredTotalTrainerTimeResponse(Pc, from, s.TrainerTimeS);

                // The logs: the entry asked for (by id, the first or the last), or an invalid id when there is none.
                case Mpc.GetLogLiftMessage m:
                    var lift = FindLog(s.ClmLog, x => x.LogId, m.LogId, (byte)m.Method);
                    return lift == null
                        ? new Mpc.GetLogLiftResponse(Pc, from, InvalidLogId, 0, 0, 0, 0, LogConfigLiftLogType.LIFT_LOG_INVALID)
                        : new Mpc.GetLogLiftResponse(Pc, from, lift.LogId, lift.LogTime, lift.WeightG, lift.AbsDistanceMm, lift.DurationMs, lift.Type);
                case Mpc.DeleteLogLiftMessage _:
                    s.ClmLog.Clear();
                    return new Mpc.DeleteLogLiftResponse(Pc, from);
                case Mpc.GetLogTrainerMessage m:
                    var trainer = FindLog(s.TrainerLog, x => x.LogId, m.LogId, (byte)m.Method);
                    return trainer == null
                        ? new Mpc.GetLogTrainerResponse(Pc, from, InvalidLogId, 0, 0, 0, 0, 0, 0, 0, 0)
                        : new Mpc.GetLogTrainerResponse(Pc, from, trainer.LogId, trainer.LogTime, trainer.WeightG, trainer.DurationS, 0,
                            trainer.Battery1State, trainer.Battery1EndVoltageMv, trainer.Battery2State, trainer.Battery2EndVoltageMv);
                case Mpc.DeleteLogTrainerMessage _:
                    s.TrainerLog.Clear();
                    return new Mpc.DeleteLogTrainerResponse(Pc, from);

                // SC
                case Sc.GetStoredTotalLiftsMessage _:
                    return new Sc.GetStoredTotalLiftsResponse(Pc, from, s.TotalLifts);
                case Sc.SetStoredTotalLiftsMessage m:
                    s.TotalLifts = m.TotalLifts;
                    return new Sc.SetStoredTotalLiftsResponse(Pc, from, s.TotalLifts);
                case Sc.GetStoredNormalizedLiftsMessage _:
                    return new Sc.GetStoredNormalizedLiftsResponse(Pc, from, s.NormalizedLifts);
                case Sc.SetStoredNormalizedLiftsMessage m:
                    s.NormalizedLifts = m.NormalizedLifts;
                    return new Sc.SetStoredNormalizedLiftsResponse(Pc, from, s.NormalizedLifts);
                case Sc.GetStoredHeavyLiftsMessage _:
                    return new Sc.GetStoredHeavyLiftsResponse(Pc, from, s.HeavyLifts);
                case Sc.SetStoredHeavyLiftsMessage m:
                    s.HeavyLifts = m.HeavyLifts;
                    return new Sc.SetStoredHeavyLiftsResponse(Pc, from, s.HeavyLifts);
                case Sc.GetStoredOverloadLiftsMessage _:
                    return new Sc.GetStoredOverloadLiftsResponse(Pc, from, s.OverloadLifts);
                case Sc.SetStoredOverloadLiftsMessage m:
                    s.OverloadLifts = m.OverloadLifts;
                    return new Sc.SetStoredOverloadLiftsResponse(Pc, from, s.OverloadLifts);
                case Sc.GetRtcMessage _:
                    return new Sc.GetRtcResponse(Pc, from, UnixTime(s.HoistTime));
                case Sc.SetRtcMessage m:
                    s.HoistTime = DateTimeOffset.FromUnixTimeSeconds(m.DateTimeSUnix).UtcDateTime;
                    return new Sc.SetRtcResponse(Pc, from, UnixTime(s.HoistTime));

                default:
                    return null;
            }
        }

        private static uint UnixTime(DateTime time) => (uint)new DateTimeOffset(time).ToUnixTimeSeconds();

        // Method: 0 by id, 1 the first, 2 the last (GmProtocolGetLogMethod).
        private static T FindLog<T>(List<T> log, System.Func<T, uint> id, uint logId, byte method) where T : class
        {
            switch (method)
            {
                case 1: return log.FirstOrDefault();
                case 2: return log.LastOrDefault();
                default: return log.FirstOrDefault(x => id(x) == logId);
            }
        }
    }
}
