/*
 * Carries one TrainerAdjustment value as a Normal telegram of message type AdjustTrainerTarget.
 * The first constructor encodes the value as one byte and assembles the message. The second
 * rebuilds the value from received payload bytes and does not call CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class AdjustTrainerTargetMessage : Message
    {
        public AdjustTrainerTargetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerAdjustment adjustment)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.AdjustTrainerTarget);

            Adjustment = adjustment;
            dataBytes.AddByte((byte)Adjustment);
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }
        public AdjustTrainerTargetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            // The as-cast gives null for any sequence that is not a List<byte>, so callers must
            // pass a list.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            // A byte with no matching enum member still casts, and ToString then prints its
            // number.
            Adjustment = (TrainerAdjustment) data.GetByte();
        }

        public TrainerAdjustment Adjustment { get; }
        public override string ToString()
        {
            return $"{base.ToString()}; {Adjustment}";
        }
    }
}
