/*
 * Builds or decodes the request that sets a trainer target weight, with a payload of one signed
 * word. The two-argument constructor encodes the short with AddSignedWord, marks a Normal telegram
 * and calls CreateMessage. The obsolete overload reuses it and then assigns SourceAddress. The
 * dataBytes constructor reads the value back with GetSignedWord, so negative targets survive the
 * round trip.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    /// <summary>
    /// Message representing a SetTrainerTarget message. This packet is sent in order to instruct a slave to set the trainer target weight.
    /// 
    /// Slave will in return respond with a SetTrainerTargetResponse.
    /// </summary>
    public class SetTrainerTargetMessage : RequestMessage
    {
        /// <summary>
        /// These overrides pass 3 attempts, 1000 ms and SetTrainerTargetResponse as the reply type
        /// to the RequestMessage base.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetTrainerTargetResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public SetTrainerTargetMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            short targetWeightKg)
            : this(destinationAddress, targetWeightKg)
        {
            SourceAddress = sourceAddress;
        }

        public SetTrainerTargetMessage(
            DestinationAddress destinationAddress,
            short targetWeightKg)
            : base(destinationAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_TRAINER_TARGET);

            TargetWeightKg = targetWeightKg;

            // Signed encoding keeps the sign: -20 is written as a signed word and GetSignedWord
            // returns -20. The short type limits the range to -32768 through 32767.
            creator.AddSignedWord(TargetWeightKg);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public SetTrainerTargetMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            TargetWeightKg = consumer.GetSignedWord();
        }

        public short TargetWeightKg { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; {TargetWeightKg}";
        }
    }
}
