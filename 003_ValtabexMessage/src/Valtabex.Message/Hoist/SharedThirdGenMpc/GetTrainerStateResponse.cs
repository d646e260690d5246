/*
 * Holds a trainer state report: a state, a signed target weight in kilograms, a raw time byte, and
 * several limit and switch states, with each enum sent as one byte. The value constructor stores
 * the fields, encodes them with DataArrayCreator in a fixed order, and finalizes the frame through
 * CreateMessage. The byte-list constructor decodes them with DataArrayConsumer in that same order.
 * The fields carry no tags, so both orders must stay identical; swapping two of them would shift
 * every later value.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetTrainerStateResponse : Message
    {
        public GetTrainerStateResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            TrainerState state,
            short targetWeightKg,
            TrainerWeightLimit weightLimit,
            TrainerUpperLimitSwitch upperLimitSwitch,
            TrainerLowerLimitSwitch lowerLimitSwitch,
            TrainerBatteryLimit batteryLimit,
            byte timeM,
            TrainerHardwareLimit hardwareLimit,
            TrainerTimeLimit timeLimit
        ) : base(destinationAddress, sourceAddress)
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

            // Wire order is State, TargetWeightKg as a signed word, WeightLimit, UpperLimitSwitch,
            // LowerLimitSwitch, BatteryLimit, TimeM, HardwareLimit, then TimeLimit. HardwareLimit
            // comes before TimeLimit here, which is the reverse of the property declarations
            // below.
            var creator = new DataArrayCreator(MessageType.MESS_GET_TRAINER_STATE);

            // Each enum is cast to byte, so in the default unchecked context any underlying value
            // outside 0 to 255 keeps only its low eight bits.
            creator.AddByte((byte)State);
            creator.AddSignedWord(TargetWeightKg);
            creator.AddByte((byte)WeightLimit);
            creator.AddByte((byte)UpperLimitSwitch);
            creator.AddByte((byte)LowerLimitSwitch);
            creator.AddByte((byte)BatteryLimit);
            creator.AddByte(TimeM);
            creator.AddByte((byte)HardwareLimit);
            creator.AddByte((byte)TimeLimit);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public GetTrainerStateResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // These casts accept any byte, so a byte that matches no enum member still yields an
            // enum holding that number rather than raising an error.
            State = (TrainerState)consumer.GetByte();
            TargetWeightKg = consumer.GetSignedWord();
            WeightLimit = (TrainerWeightLimit)consumer.GetByte();
            UpperLimitSwitch = (TrainerUpperLimitSwitch)consumer.GetByte();
            LowerLimitSwitch = (TrainerLowerLimitSwitch)consumer.GetByte();
            BatteryLimit = (TrainerBatteryLimit)consumer.GetByte();
            // TimeM stays a plain byte with no enum, read between BatteryLimit and HardwareLimit
            // exactly where the other constructor wrote it.
            TimeM = consumer.GetByte();
            HardwareLimit = (TrainerHardwareLimit)consumer.GetByte();
            TimeLimit = (TrainerTimeLimit)consumer.GetByte();
        }

        public TrainerState State { get; }

        public short TargetWeightKg { get; }

        public TrainerWeightLimit WeightLimit { get; }

        public TrainerUpperLimitSwitch UpperLimitSwitch { get; }

        public TrainerLowerLimitSwitch LowerLimitSwitch { get; }

        public TrainerBatteryLimit BatteryLimit { get; }

        public byte TimeM { get; }

        public TrainerTimeLimit TimeLimit { get; }

        public TrainerHardwareLimit HardwareLimit { get; }

        public override string ToString()
        {
            return base.ToString() + "," +
                   $"State: {State}, " +
                   $"Weight(Kg) : {TargetWeightKg}, " +
                   $"Weight limit: {WeightLimit}, " +
                   $"Upper position: {UpperLimitSwitch}, " +
                   $"Lower position: {LowerLimitSwitch}, " +
                   $"Battery: {BatteryLimit}, " +
                   $"Time(m): {TimeM}, " +
                   $"Hardware: {HardwareLimit}";
        }
    }
}
