/*
 * Reply counterpart of the trainer-target request, with the same AdjustTrainerTarget message type
 * and one-byte adjustment payload. Its code differs from the request only in setting
 * TelegramType.Response. One constructor encodes the value and assembles the message; the other
 * reads the byte back from received data.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class AdjustTrainerTargetResponse : Message
    {
        public AdjustTrainerTargetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerAdjustment adjustment)
            : base(destinationAddress, sourceAddress)
        {
            var dataBytes = new DataArrayCreator(MessageType.AdjustTrainerTarget);

            Adjustment = adjustment;
            dataBytes.AddByte((byte)Adjustment);
            DataBytes = dataBytes.DataBytes;

            TelegramType = TelegramType.Response;

            // CreateMessage runs last, once DataBytes and TelegramType hold their final values.
            CreateMessage();
        }

        public AdjustTrainerTargetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // Any sequence that is not a List<byte> becomes null here through the as-cast.
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes);

            Adjustment = (TrainerAdjustment)data.GetByte();
        }


        public TrainerAdjustment Adjustment { get; }
        public override string ToString()
        {
            return $"{base.ToString()}; {Adjustment}";
        }
    }
}
