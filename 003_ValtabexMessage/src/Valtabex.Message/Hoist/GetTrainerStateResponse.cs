/*
 * Builds and parses the trainer state reply, a Response telegram of type MESS_TRAINER_STATE. The
 * payload is a fixed sequence: a state byte, a signed 16-bit target weight, then seven single
 * bytes for the weight, upper switch, lower switch and battery limits, the minutes, and the
 * hardware and time limits. Enum fields travel as their numeric byte value: they are cast to byte
 * on write and cast back on read. Both constructors must keep this exact order, because the
 * consumer reads the fields by position.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTrainerStateResponse : Message
    {
        #region Constructors

        /// <summary>
        /// The properties are set first and the payload is then built from them, so the stored
        /// values and the bytes sent are identical.
        /// </summary>
        public GetTrainerStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerState state, short targetWeightKg, TrainerWeightLimit weightLimit, TrainerUpperLimitSwitch upperLimitSwitch, TrainerLowerLimitSwitch lowerLimitSwitch, TrainerBatteryLimit batteryLimit, byte timeM, TrainerHardwareLimit hardwareLimit, TrainerTimeLimit timeLimit) : base(destinationAddress, sourceAddress)
        {
            State = state;
            TargetWeightKg = targetWeightKg;
            WeightLimit = weightLimit;
            UpperLimitSwitch = upperLimitSwitch;
            LowerLimitSwitch = lowerLimitSwitch;
            BatteryLimit = batteryLimit;
            TimeM = timeM;
            HardwareLimit = hardwareLimit;
            TimeLimit = timeLimit;

            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_TRAINER_STATE);

            // Casting to byte sends each enum member's numeric value, so the enum numbering is
            // what the other side sees.
            dataArrayCreator.AddByte((byte)State);
            // The target weight is the only multi-byte field and the only signed one, so it uses
            // AddSignedWord; a value such as -5 round-trips through GetSignedWord below.
            dataArrayCreator.AddSignedWord(TargetWeightKg);
            dataArrayCreator.AddByte((byte)WeightLimit);
            dataArrayCreator.AddByte((byte)UpperLimitSwitch);
            dataArrayCreator.AddByte((byte)LowerLimitSwitch);
            dataArrayCreator.AddByte((byte)BatteryLimit);
            // TimeM is a plain byte rather than an enum, so the minutes range from 0 to 255.
            dataArrayCreator.AddByte(TimeM);
            dataArrayCreator.AddByte((byte)HardwareLimit);
            dataArrayCreator.AddByte((byte)TimeLimit);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetTrainerStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // Casting a byte back to an enum does not check that it is a defined member; an
            // unknown value is kept as a bare number.
            State = (TrainerState)dataArrayConsumer.GetByte();
            TargetWeightKg = dataArrayConsumer.GetSignedWord();
            WeightLimit = (TrainerWeightLimit)dataArrayConsumer.GetByte();
            UpperLimitSwitch = (TrainerUpperLimitSwitch)dataArrayConsumer.GetByte();
            LowerLimitSwitch = (TrainerLowerLimitSwitch)dataArrayConsumer.GetByte();
            BatteryLimit = (TrainerBatteryLimit)dataArrayConsumer.GetByte();
            TimeM = dataArrayConsumer.GetByte();
            HardwareLimit = (TrainerHardwareLimit)dataArrayConsumer.GetByte();
            // The time limit is the last field read, which matches its place as the last byte
            // written above.
            TimeLimit = (TrainerTimeLimit)dataArrayConsumer.GetByte();
        }

        #endregion

        #region Properties

        public TrainerState State { get; }

        public short TargetWeightKg { get; }

        public TrainerWeightLimit WeightLimit { get; }

        public TrainerUpperLimitSwitch UpperLimitSwitch { get; }

        public TrainerLowerLimitSwitch LowerLimitSwitch { get; }

        public TrainerBatteryLimit BatteryLimit { get; }

        public byte TimeM { get; }

        /// <summary>
        /// TimeLimit and HardwareLimit are declared in the opposite order to the payload, which
        /// puts HardwareLimit first; the declaration order has no effect on the bytes.
        /// </summary>
        public TrainerTimeLimit TimeLimit { get; }

        public TrainerHardwareLimit HardwareLimit { get; }
        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return base.ToString() + ","
                                   + $"State: {State}, "
                                   + $"Weight(Kg) : {TargetWeightKg}, "
                                   + $"Weight limit: {WeightLimit}, "
                                   + $"Upper position: {UpperLimitSwitch}, "
                                   + $"Lower position: {LowerLimitSwitch}, "
                                   + $"Battery: {BatteryLimit}, "
                                   + $"Time(m): {TimeM}"
                                    + $"Hardware: {HardwareLimit}";

                                   
        }

        #endregion
    }
}
