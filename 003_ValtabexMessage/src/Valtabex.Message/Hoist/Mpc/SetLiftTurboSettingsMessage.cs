/*
 * Builds or parses an MPC request that configures lift turbo mode: an enabled flag, start and stop
 * limits in grams and in watts, a speed and a toggle delay. Encoding writes a bool, four double
 * words and two words in a fixed sequence. Decoding reads the same types in the same sequence,
 * because the payload carries no field tags and any reordering on one side would shift every later
 * value. SetLiftTurboSettingsResponse is named as the expected reply.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetLiftTurboSettingsMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetLiftTurboSettingsResponse);

        public SetLiftTurboSettingsMessage(DestinationAddress destinationAddress, bool Enabled, uint StartLimitGram, uint StopLimitGram, uint StartLimitWatt, uint StopLimitWatt, ushort SpeedMmPerS, ushort ToggleDelayMs) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_LIFT_TURBO_SETTINGS, TelegramType);

            // Each field is written and then stored on the matching property, so the object and
            // its payload hold the same values.
            tempDataBytes.AddBool(Enabled);          //Enabled
            this.Enabled = Enabled;

            // The four limits go out as double words, grams before watts and start before stop
            // within each pair.
            tempDataBytes.AddDoubleWord(StartLimitGram);          //StartLimitGram
            this.StartLimitGram = StartLimitGram;

            tempDataBytes.AddDoubleWord(StopLimitGram);          //StopLimitGram
            this.StopLimitGram = StopLimitGram;

            tempDataBytes.AddDoubleWord(StartLimitWatt);          //StartLimitWatt
            this.StartLimitWatt = StartLimitWatt;

            tempDataBytes.AddDoubleWord(StopLimitWatt);          //StopLimitWatt
            this.StopLimitWatt = StopLimitWatt;

            // Speed and delay are written as words, narrower than the limits above.
            tempDataBytes.AddWord(SpeedMmPerS);          //SpeedMmPerS
            this.SpeedMmPerS = SpeedMmPerS;

            tempDataBytes.AddWord(ToggleDelayMs);          //ToggleDelayMs
            this.ToggleDelayMs = ToggleDelayMs;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetLiftTurboSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // These reads mirror the writes in the building constructor, so a new field must be
            // added at the same position in both constructors.
            Enabled = tempDataBytes.GetBool();

            StartLimitGram = tempDataBytes.GetDoubleWord();

            StopLimitGram = tempDataBytes.GetDoubleWord();

            StartLimitWatt = tempDataBytes.GetDoubleWord();

            StopLimitWatt = tempDataBytes.GetDoubleWord();

            SpeedMmPerS = tempDataBytes.GetWord();

            ToggleDelayMs = tempDataBytes.GetWord();
        }

        /// <summary>
        /// The properties are get-only and are set once, by whichever constructor ran.
        /// </summary>
        public bool Enabled { get; }
        public uint StartLimitGram { get; }
        public uint StopLimitGram { get; }
        public uint StartLimitWatt { get; }
        public uint StopLimitWatt { get; }
        public ushort SpeedMmPerS { get; }
        public ushort ToggleDelayMs { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Enabled: {Enabled}, " +
                $"StartLimitGram: {StartLimitGram}, " +
                $"StopLimitGram: {StopLimitGram}, " +
                $"StartLimitWatt: {StartLimitWatt}, " +
                $"StopLimitWatt: {StopLimitWatt}, " +
                $"SpeedMmPerS: {SpeedMmPerS}, " +
                $"ToggleDelayMs: {ToggleDelayMs}"
                ;
        }
    }
}
