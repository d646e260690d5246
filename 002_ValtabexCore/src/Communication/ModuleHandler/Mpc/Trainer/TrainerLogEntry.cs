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
    }
}
