/*
 * Builds or decodes the request that carries a TrainerAction as a one-byte payload. The
 * two-argument constructor writes that byte under MESS_TRAINER_ACTION, marks a Normal telegram and
 * calls CreateMessage. The obsolete overload reuses it and afterwards assigns SourceAddress. The
 * dataBytes constructor reads the byte back into Action.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a trainer action. Used to instruct slave/master to enable/disable trainer function
    /// 
    /// Slave/master will in return respond with a TrainerActionResponse where the backend program can acknowledge it.
    /// </summary>
    public class TrainerActionMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base 3 attempts, 1000 ms and
        /// TrainerActionResponse as the expected reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(TrainerActionResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public TrainerActionMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            TrainerAction action)
            : this(destinationAddress, action)
        {
            SourceAddress = sourceAddress;
        }

        public TrainerActionMessage(
            DestinationAddress destinationAddress,
            TrainerAction action)
            : base(destinationAddress)
        {
            Action = action;

            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_TRAINER_ACTION);

            creator.AddByte((byte)Action);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public TrainerActionMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Any byte value becomes an Action, since the enum cast performs no range check.
            Action = (TrainerAction)consumer.GetByte();
        }

        public TrainerAction Action { get; }

        public override string ToString()
        {
            // The fixed text MESS_TRAINER_ACTION labels the output with the message kind, ahead of
            // the action value.
            return $"{base.ToString()}; MESS_TRAINER_ACTION; {Action}";
        }
    }
}
