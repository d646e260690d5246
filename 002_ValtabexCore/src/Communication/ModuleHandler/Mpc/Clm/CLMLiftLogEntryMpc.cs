/*
 * Immutable record of one finished lift log item. It holds an id, a finish time, weight in grams,
 * distance in millimetres, duration in milliseconds and a type. It renders either as a readable
 * summary or as a delimited CSV row.
 */
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.ModuleHandler.Mpc.Clm
{
    public class CLMLiftLogEntryMpc
    {
        public CLMLiftLogEntryMpc(uint logId, DateTime logTimeFinished, uint weightG, uint distanceMm, uint durationMs, LogConfigLiftLogType logType)
        {
            LogId = logId;
            LogTimeFinished = logTimeFinished;
            WeightG = weightG;
            DistanceMm = distanceMm;
            DurationMs = durationMs;
            LogType = logType;
        }

        public uint LogId { get; }
        public DateTime LogTimeFinished { get; }
        public uint WeightG { get; }
        public uint DistanceMm { get; }
        public uint DurationMs { get; }
        public LogConfigLiftLogType LogType { get; }

        public override string ToString()
        {
            // Integer division truncates, so 2999 ms prints as 2s and 1234 mm as 123cm. The time
            // is shown as stored, with no local conversion.
            return string.Format("Clm log item {0}: {1:yyyy-MM-dd HH:mm:ss}; {2}s; {3}g; {4}cm", LogId, LogTimeFinished, (DurationMs / 1000), WeightG, (DistanceMm / 10));
        }

        /// <summary>One line of the CLM log CSV: date; time; duration [s]; weight [kg]; height [cm]; type.</summary>
        public string ToString(string delimiter)
        {
            // Unlike ToString(), this converts to local time, and ToLocalTime treats an
            // Unspecified Kind as UTC.
            var time = LogTimeFinished.ToLocalTime();
            // Floating-point division keeps fractions, so 2500 ms gives 2.5 and 1500 g gives 1.5.
            // Numbers follow the current culture's decimal separator.
            return string.Join(delimiter, $"{time:yyyy-MM-dd}", $"{time:HH:mm:ss}", DurationMs / 1000.0, WeightG / 1000.0, DistanceMm / 10.0, LogType);
        }
    }
}
