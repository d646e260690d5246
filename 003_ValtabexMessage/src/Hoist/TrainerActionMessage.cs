/*
 * Sends a trainer action as one byte under MESSAGE_MESS_TRAINER_ACTION in a Normal telegram.
 * Building casts the TrainerAction to byte before appending it, and parsing reads the byte and
 * casts it back. The round trip therefore holds for actions whose value fits in a byte.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TrainerActionMessage : Message
    {
        public TrainerAction Action { get; }

        public TrainerActionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerAction action)
            : base(destinationAddress, sourceAddress)
        {
            Action = action;
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TRAINER_ACTION);

            // The cast keeps only the low eight bits, so an action value above 255 would not come
            // back unchanged.
            arrayCreator.AddByte((byte)Action);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public TrainerActionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // Casting a byte that matches no member still succeeds and yields an unnamed
            // TrainerAction, which ToString then prints as its number.
            Action = (TrainerAction)arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            // The fields are separated with semicolons and a fixed MESS_TRAINER_ACTION label,
            // unlike the comma style of the other messages here.
            return string.Format("{0}; MESS_TRAINER_ACTION; {1}", base.ToString(), Action);
        }
    }
}
