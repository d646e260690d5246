// Stand-in for the hoist (a device that cannot be had here): the answers of a ThirdGen hoist to the requests of the Info and
// Service screens: the motorsafeties' EEPROM counters (a write is kept, a later read reads
// it back) and battery state reset, and the communication module's clock, service dates, weekly lifts and their clearing, and the CLM
// log and the lifts logged to it.
using System;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.ThirdGen;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        // GetLogMessage flags (ThirdGenLogType in Core) and the block length.
        private const byte ThirdGenLogNext = 1, ThirdGenLogFromStart = 2, ThirdGenLogClear = 170;
        // StatClearMessage functions: 1 clears the weekly lifts, 2 also the average (ClearStatisticsFunction in Core).
        private const byte ThirdGenStatClearAll = 2;
        private const int ThirdGenLogBlock = 10;

        private static Message AnswerInfoServiceThirdGen(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            if (s.Generation != HoistGeneration.ThirdGen)
            {
                return null;
            }

            switch (request)
            {
                // Motorsafety
                case GetEeCounterMessage m:
                    return new GetEeCounterResponse(Pc, from, m.Parameter, s.EeCounters.TryGetValue(m.Parameter, out var counter) ? counter : 0);
                case SetEeCounterMessage m:
                    if (s.KeepsServiceCounters)
                    {
                        s.EeCounters[m.Parameter] = m.Value;
                    }
                    return new SetEeCounterResponse(Pc, from);
                case BatteryResetMessage _:
                    s.BatteryStateResets++;
                    return new BatteryResetResponse(Pc, from);

                // Communication module: dates packed as yyyyMMdd, times as HHmmss
                case GetTimeMessage _:
                    return new GetTimeResponse(Pc, from, Packed(s.HoistTime), (uint)(s.HoistTime.Hour * 10000 + s.HoistTime.Minute * 100 + s.HoistTime.Second));
                case SetTimeMessage m:
                    s.HoistTime = Unpacked(m.Date).AddHours(m.Time / 10000).AddMinutes(m.Time / 100 % 100).AddSeconds(m.Time % 100);
                    return new SetTimeResponse(Pc, from);
                case GetServiceMessage _:
                    return new GetServiceResponse(Pc, from, Packed(s.LastServiceDay), Packed(s.NextServiceDay));
                case SetServiceMessage m:
                    (s.LastServiceDay, s.NextServiceDay) = (s.HoistTime.Date, Unpacked(m.Date));
                    return new SetServiceResponse(Pc, from, Packed(s.LastServiceDay), Packed(s.NextServiceDay));
                case LastWeekMessage _:
                    return new LastWeekResponse(Pc, from, (ushort)s.LiftsLastWeek.Sum(x => x), s.LiftsLastWeek);
                case StatClearMessage m:
                    s.LiftsLastWeek = new ushort[s.LiftsLastWeek.Length];
                    s.AverageLiftsPerWeek = m.Function == ThirdGenStatClearAll ? (ushort)0 : s.AverageLiftsPerWeek;
                    return new StatClearResponse(Pc, from);

                // The CLM log, in blocks of ten: from the start (after a log start telegram with the count), then the next
                // ones (a log end telegram after the last); a clear empties it.
                case GetLogMessage m when m.Flag == ThirdGenLogClear:
                    s.ClmLogThirdGen.Clear();
                    return new GetLogResponse(Pc, from);
                case GetLogMessage m when m.Flag == ThirdGenLogFromStart || m.Flag == ThirdGenLogNext:
                    s.ClmLogThirdGenRead = m.Flag == ThirdGenLogFromStart ? 0 : s.ClmLogThirdGenRead;
                    var block = s.ClmLogThirdGen.Skip(s.ClmLogThirdGenRead).Take(ThirdGenLogBlock).Select(x => (Message)new LogItemMessage(Pc, from, x.Index,
                        Packed(x.Finished), (uint)(x.Finished.Hour * 10000 + x.Finished.Minute * 100 + x.Finished.Second), x.DurationS, x.WeightHg, x.HeightCm)).ToList();
                    s.ClmLogThirdGenRead += block.Count;
                    if (m.Flag == ThirdGenLogFromStart)
                    {
                        block.Insert(0, new LogStartMessage(Pc, from, 0, (uint)s.ClmLogThirdGen.Count));
                    }
                    if (s.ClmLogThirdGenRead >= s.ClmLogThirdGen.Count)
                    {
                        block.Add(new LogEndMessage(Pc, from));
                    }
                    block.Take(block.Count - 1).ToList().ForEach(standIn.parser.Send);
                    return block.Last();
                case GetLogMessage _:
                    return new GetLogResponse(Pc, from);

                // A lift to log (the WiFi screen sends an empty one after it applies a configuration, so that the hoist connects).
                case LogLiftMessage m:
                    s.ClmLogThirdGen.Add(new ClmLogItemThirdGen((s.ClmLogThirdGen.LastOrDefault()?.Index ?? 0) + 1, s.HoistTime, m.Duration, m.Weight, m.Length));
                    return new LogLiftResponse(Pc, from);

                default:
                    return null;
            }
        }

        private static uint Packed(DateTime date) => (uint)(date.Year * 10000 + date.Month * 100 + date.Day);

        private static DateTime Unpacked(uint date) => new DateTime((int)date / 10000, (int)date / 100 % 100, (int)date % 100, 0, 0, 0, DateTimeKind.Utc);
    }
}
