/*
 * Builds and parses the request that carries NormalSpeedMmPerS, a single 16-bit value. The
 * building constructor writes it as a word and finishes with CreateMessage. The parsing
 * constructor reads it back with GetWord. Replies are expected as SetLiftSettingsResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetLiftSettingsMessage : RequestMessage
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
        protected override Type DefaultResponse => typeof(SetLiftSettingsResponse);
        public SetLiftSettingsMessage(DestinationAddress destinationAddress,
            UInt16 NormalSpeedMmPerS) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_LIFT_SETTINGS, TelegramType);
            // The value goes out as a word, matching its UInt16 type, so any value from 0 to 65535
            // fits.
            creator.AddWord(NormalSpeedMmPerS);
            this.NormalSpeedMmPerS = NormalSpeedMmPerS;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetLiftSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // DataBytes is null unless a List<Byte> is passed.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            NormalSpeedMmPerS = consumer.GetWord();
        }

        public UInt16 NormalSpeedMmPerS { get; }

        public override string ToString()
        {
            string stringMessage = base.ToString() + ", ";
            // Appends, for example, ", NormalSpeedMmPerS: 300".
            stringMessage += $"NormalSpeedMmPerS: {NormalSpeedMmPerS}";
            return stringMessage;
        }
    }
}
