/*
 * Builds or parses an MPC request that sets motor calibration: a gain, an offset and an overload
 * limit. The building constructor appends a word, a word and a double word to a DataArrayCreator
 * payload and calls CreateMessage. The parsing constructor pulls the values back in that order
 * from a DataArrayConsumer. The RequestMessage base gets its attempt count, time and reply type
 * from the overrides.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMotorCalibrationMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetMotorCalibrationResponse);

        public SetMotorCalibrationMessage(DestinationAddress destinationAddress, ushort GainMwPerKg, ushort OffsetWatt, uint OverloadLimitWatt) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MOTOR_CALIBRATION, TelegramType);

            tempDataBytes.AddWord(GainMwPerKg);          //GainMwPerKg
            this.GainMwPerKg = GainMwPerKg;

            tempDataBytes.AddWord(OffsetWatt);          //OffsetWatt
            this.OffsetWatt = OffsetWatt;

            // The overload limit is the only double word here, so it takes the wider uint while
            // gain and offset are ushort.
            tempDataBytes.AddDoubleWord(OverloadLimitWatt);          //OverloadLimitWatt
            this.OverloadLimitWatt = OverloadLimitWatt;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMotorCalibrationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            // Received bytes are read by position, so a payload built with a different field order
            // would be decoded into the wrong properties.
            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            GainMwPerKg = tempDataBytes.GetWord();

            OffsetWatt = tempDataBytes.GetWord();

            OverloadLimitWatt = tempDataBytes.GetDoubleWord();
        }

        public ushort GainMwPerKg { get; }
        public ushort OffsetWatt { get; }
        public uint OverloadLimitWatt { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"GainMwPerKg: {GainMwPerKg}, " +
                $"OffsetWatt: {OffsetWatt}, " +
                $"OverloadLimitWatt: {OverloadLimitWatt}"
                ;
        }
    }
}
