/*
 * Represents the MPC reply to a motor-calibration request, carrying back gain, offset and overload
 * limit. Its layout and message type are the same as SetMotorCalibrationMessage. It differs in
 * using MpcResponse as TelegramType and in passing both addresses to the Message base constructor.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetMotorCalibrationResponse : Message
    {
        public SetMotorCalibrationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort GainMwPerKg, ushort OffsetWatt, uint OverloadLimitWatt) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_MOTOR_CALIBRATION, TelegramType);

            // The fields are written as word, word, then double word, the same order the parsing
            // constructor below reads them.
            tempDataBytes.AddWord(GainMwPerKg);          //GainMwPerKg
            this.GainMwPerKg = GainMwPerKg;

            tempDataBytes.AddWord(OffsetWatt);          //OffsetWatt
            this.OffsetWatt = OffsetWatt;

            tempDataBytes.AddDoubleWord(OverloadLimitWatt);          //OverloadLimitWatt
            this.OverloadLimitWatt = OverloadLimitWatt;

            // The creator's bytes become DataBytes before CreateMessage, so the message is built
            // from the encoded fields.
            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetMotorCalibrationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;
            // When dataBytes is not a List<byte>, the as cast gives null and the consumer is built
            // on that null.
            this.DataBytes = dataBytes as List<byte>;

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
