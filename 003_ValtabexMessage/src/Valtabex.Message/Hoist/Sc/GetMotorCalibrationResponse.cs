/*
 * Carries the motor calibration reply: GainMwPerKg and OffsetWatt as 16-bit words and
 * OverloadLimitWatt as a 32-bit double word. The building constructor writes them in that order to
 * a DataArrayCreator, keeps them as properties and calls CreateMessage. The parsing constructor
 * reads them back in the same sequence with a DataArrayConsumer. ToString prints all three after
 * the base text.
 */
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    [ResponseTo(MessageType.SC_MESSAGE_GET_MOTOR_CALIBRATION)]
    [MessageCode(MessageType.SC_MESSAGE_GET_MOTOR_CALIBRATION)]
    public class GetMotorCalibrationResponse : Message
    {
        public ushort GainMwPerKg { get; }
        public ushort OffsetWatt { get; }
        public uint OverloadLimitWatt { get; }
        /// <summary>
        /// The gain and offset are ushort, capped at 65535. The overload limit is uint and can go
        /// up to 4294967295.
        /// </summary>
        public GetMotorCalibrationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort GainMwPerKg, ushort OffsetWatt, uint OverloadLimitWatt)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_MOTOR_CALIBRATION, TelegramType);

            data.AddWord(GainMwPerKg);
            this.GainMwPerKg = GainMwPerKg;
            data.AddWord(OffsetWatt);
            this.OffsetWatt = OffsetWatt;
            // The double word comes last, so the reader must take two words before it.
            data.AddDoubleWord(OverloadLimitWatt);
            this.OverloadLimitWatt = OverloadLimitWatt;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        public GetMotorCalibrationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // Each Get must match its Add in order and width, or the overload limit would be read
            // from the wrong bytes.
            GainMwPerKg = data.GetWord();
            OffsetWatt = data.GetWord();
            OverloadLimitWatt = data.GetDoubleWord();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"GainMwPerKg: {GainMwPerKg}, " +
                $"OffsetWatt: {OffsetWatt}, " +
                $"OverloadLimitWatt: {OverloadLimitWatt}";
        }
    }
}
