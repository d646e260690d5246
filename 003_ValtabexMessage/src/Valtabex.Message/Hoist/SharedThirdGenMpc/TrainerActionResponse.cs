/*
 * Represents the reply to a trainer-action request by echoing the TrainerAction as one byte under
 * MESS_TRAINER_ACTION, with no separate result field. One constructor encodes the action, marks a
 * Response telegram and calls CreateMessage. The other decodes the action from received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class TrainerActionResponse : Message
    {
        public TrainerActionResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            TrainerAction action)
            : base(destinationAddress, sourceAddress)
        {
            Action = action;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_TRAINER_ACTION);
            
            creator.AddByte((byte)Action);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public TrainerActionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // A single byte is read, matching the single AddByte of the building constructor; the
            // cast accepts any value without validation.
            Action = (TrainerAction)consumer.GetByte();
        }

        public TrainerAction Action { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; MESS_TRAINER_ACTION; {Action}";
        }
    }
}
