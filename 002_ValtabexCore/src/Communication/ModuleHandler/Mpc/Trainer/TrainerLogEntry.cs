/*
 * Immutable record of one finished trainer log item. It holds an id, a finish time, weight in
 * grams, duration in seconds, and a state and end voltage for each of two batteries.
 * ToString(delimiter) turns it into one delimited CSV row.
 */
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.ModuleHandler.Mpc.Trainer
{
    public class TrainerLogEntry
    {
        public TrainerLogEntry(uint logId, DateTime logTimeFinished, uint weightG, uint durationS, BatteryState battery1State, ushort battery1EndVoltageMv, BatteryState battery2State, ushort battery2EndVoltageMv)
        {
            LogId = logId;
            LogTimeFinished = logTimeFinished;
            WeightG = weightG;
            DurationS = durationS;
            Battery1State = battery1State;
            Battery1EndVoltageMv = battery1EndVoltageMv;
            Battery2State = battery2State;
            Battery2EndVoltageMv = battery2EndVoltageMv;
        }
        public uint LogId { get; }
        public DateTime LogTimeFinished { get; }
        public uint WeightG { get; }
        public uint DurationS { get; }
        public BatteryState Battery1State { get; }
        public ushort Battery1EndVoltageMv { get; }
        public BatteryState Battery2State { get; }
        public ushort Battery2EndVoltageMv { get; }

        /// <summary>One line of the trainer log CSV: date; time; weight [kg]; duration [s]; battery 1 state; end voltage [V]; battery 2 state; end voltage [V].</summary>
        public string ToString(string delimiter)
        {
            // Converting to local time puts the date and time columns on the machine's clock; an
            // Unspecified Kind is treated as UTC.
            var time = LogTimeFinished.ToLocalTime();
            // Grams and millivolts are divided by 1000.0, so 72500 g becomes 72.5 and 24150 mV
            // becomes 24.15. Duration stays in whole seconds. Decimal separators follow the
            // current culture.
            return string.Join(delimiter, $"{time:yyyy-MM-dd}", $"{time:HH:mm:ss}", WeightG / 1000.0, DurationS,
                Battery1State, Battery1EndVoltageMv / 1000.0, Battery2State, Battery2EndVoltageMv / 1000.0);
        }
    }
}
