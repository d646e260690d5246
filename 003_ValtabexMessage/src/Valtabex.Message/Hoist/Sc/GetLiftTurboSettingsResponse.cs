/*
 * Carries the lift turbo settings reply: an enable flag, start and stop limits in watts as 32-bit
 * values, a speed and a toggle delay as 16-bit values. The building constructor writes them
 * through DataArrayCreator in that order and calls CreateMessage. The parsing constructor reads
 * them back through DataArrayConsumer in the same order.
 */
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_LIFT_TURBO_SETTINGS)]
    [MessageCode(MessageType.SC_MESSAGE_GET_LIFT_TURBO_SETTINGS)]
    public class GetLiftTurboSettingsResponse : Message
    {
        public bool Enabled { get; }
        public uint StartLimitWatt { get; }
        public uint StopLimitWatt { get; }
        public ushort SpeedMmPerS { get; }
        public ushort ToggleDelayMs { get; }
        /// <summary>
        /// Both limits are uint and are written with AddDoubleWord, so each can hold up to
        /// 4294967295. Speed and delay are ushort, capped at 65535.
        /// </summary>
        public GetLiftTurboSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Enabled, uint StartLimitWatt, uint StopLimitWatt, ushort SpeedMmPerS, ushort ToggleDelayMs)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LIFT_TURBO_SETTINGS, TelegramType);

            data.AddBool(Enabled);
            this.Enabled = Enabled;
            // Start is written before stop, and the reader relies on this order to tell the two
            // limits apart, since both have the same width.
            data.AddDoubleWord(StartLimitWatt);
            this.StartLimitWatt = StartLimitWatt;
            data.AddDoubleWord(StopLimitWatt);
            this.StopLimitWatt = StopLimitWatt;
            data.AddWord(SpeedMmPerS);
            this.SpeedMmPerS = SpeedMmPerS;
            data.AddWord(ToggleDelayMs);
            this.ToggleDelayMs = ToggleDelayMs;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        public GetLiftTurboSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // The reads mirror the writes: one bool, two double words, then two words. Changing
            // one side without the other misreads every later field.
            Enabled = data.GetBool();
            StartLimitWatt = data.GetDoubleWord();
            StopLimitWatt = data.GetDoubleWord();
            SpeedMmPerS = data.GetWord();
            ToggleDelayMs = data.GetWord();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"Enabled: {Enabled}, " +
                $"StartLimitWatt: {StartLimitWatt}, " +
                $"StopLimitWatt: {StopLimitWatt}, " +
                $"SpeedMmPerS: {SpeedMmPerS}, " +
                $"ToggleDelayMs: {ToggleDelayMs}";
        }
    }
}
