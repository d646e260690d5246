/*
 * Builds and parses the request that sets an enable flag, start and stop limits, a speed and a
 * toggle delay. The building constructor writes a bool, two double words and two words, in that
 * order, through a DataArrayCreator and completes the telegram with CreateMessage. The parsing
 * constructor reads the five fields back in the same order with a DataArrayConsumer. Replies are
 * expected as SetLiftTurboSettingsResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetLiftTurboSettingsMessage : RequestMessage
    {
        /// <summary>
        /// Default attempts
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Default time in milliseconds between attempts
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Default response
        /// </summary>
        protected override Type DefaultResponse => typeof(SetLiftTurboSettingsResponse);
        /// <summary>
        /// No check ties StartLimitWatt to StopLimitWatt; both are written exactly as given.
        /// </summary>
        public SetLiftTurboSettingsMessage(DestinationAddress destinationAddress,
            bool Enabled, UInt32 StartLimitWatt, UInt32 StopLimitWatt, UInt16 SpeedMmPerS, UInt16 ToggleDelayMs) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_LIFT_TURBO_SETTINGS, TelegramType);
            creator.AddBool(Enabled);
            this.Enabled = Enabled;

            // The two limits are double words of the same size. Swapping them in either
            // constructor would not change the byte count, so the values would simply be exchanged
            // without any sign.
            creator.AddDoubleWord(StartLimitWatt);
            this.StartLimitWatt = StartLimitWatt;

            creator.AddDoubleWord(StopLimitWatt);
            this.StopLimitWatt = StopLimitWatt;

            creator.AddWord(SpeedMmPerS);
            this.SpeedMmPerS = SpeedMmPerS;

            creator.AddWord(ToggleDelayMs);
            this.ToggleDelayMs = ToggleDelayMs;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetLiftTurboSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // DataBytes is null when the input is not a List<Byte>.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            Enabled = consumer.GetBool();

            StartLimitWatt = consumer.GetDoubleWord();

            StopLimitWatt = consumer.GetDoubleWord();

            SpeedMmPerS = consumer.GetWord();

            ToggleDelayMs = consumer.GetWord();
        }

        public bool Enabled { get; }

        public UInt32 StartLimitWatt { get; }

        public UInt32 StopLimitWatt { get; }

        public UInt16 SpeedMmPerS { get; }

        public UInt16 ToggleDelayMs { get; }

        public override string ToString()
        {
            // Produces, for example, ", Enabled: True, StartLimitWatt: 500, StopLimitWatt: 400,
            // ...".
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"Enabled: {Enabled}, ";
            stringMessage += $"StartLimitWatt: {StartLimitWatt}, ";
            stringMessage += $"StopLimitWatt: {StopLimitWatt}, ";
            stringMessage += $"SpeedMmPerS: {SpeedMmPerS}, ";
            stringMessage += $"ToggleDelayMs: {ToggleDelayMs}";
            return stringMessage;
        }
    }
}
