/*
 * Builds and parses the request that sets GainMwPerKg, OffsetWatt and OverloadLimitWatt. The
 * building constructor writes two words and a double word through a DataArrayCreator and finishes
 * with CreateMessage. The parsing constructor reads them back in the same order. DefaultResponse
 * pairs the request with SetMotorCalibrationResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetMotorCalibrationMessage : RequestMessage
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
        protected override Type DefaultResponse => typeof(SetMotorCalibrationResponse);
        /// <summary>
        /// The two 16-bit values are limited to 65535 by their type, while OverloadLimitWatt has 32
        /// bits; no range check is made.
        /// </summary>
        public SetMotorCalibrationMessage(DestinationAddress destinationAddress,
            UInt16 GainMwPerKg, UInt16 OffsetWatt, UInt32 OverloadLimitWatt) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_MOTOR_CALIBRATION, TelegramType);
            // The order is gain, offset, overload limit. GainMwPerKg and OffsetWatt are both
            // words, so swapping them keeps the length the same but exchanges the values.
            creator.AddWord(GainMwPerKg);
            this.GainMwPerKg = GainMwPerKg;

            creator.AddWord(OffsetWatt);
            this.OffsetWatt = OffsetWatt;

            creator.AddDoubleWord(OverloadLimitWatt);
            this.OverloadLimitWatt = OverloadLimitWatt;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetMotorCalibrationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The as-cast gives null for any input other than a List<Byte>.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            GainMwPerKg = consumer.GetWord();

            OffsetWatt = consumer.GetWord();

            OverloadLimitWatt = consumer.GetDoubleWord();
        }

        public UInt16 GainMwPerKg { get; }

        public UInt16 OffsetWatt { get; }

        public UInt32 OverloadLimitWatt { get; }

        public override string ToString()
        {
            // The fields follow the base text in payload order.
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"GainMwPerKg: {GainMwPerKg}, ";
            stringMessage += $"OffsetWatt: {OffsetWatt}, ";
            stringMessage += $"OverloadLimitWatt: {OverloadLimitWatt}";
            return stringMessage;
        }
    }
}
