/*
 * Carries a signed 16-bit target weight in kilograms in a normal telegram for
 * MessageType.SetTrainerTarget. The send constructor writes it with AddSignedWord and calls
 * CreateMessage. The parse constructor reads it back with GetSignedWord, so negative targets
 * survive the round trip.
 */
using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetTrainerTargetMessage : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetTrainerTargetMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            short targetWeightKg) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetTrainerTarget);
            TargetWeightKg = targetWeightKg;
            // The signed writer is used because TargetWeightKg is a short; for example, a target
            // of -50 is written and read back as -50.
            dataCreator.AddSignedWord(TargetWeightKg);
            DataBytes = dataCreator.DataBytes;
            // CreateMessage follows once the payload and telegram type are set.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }

        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        public SetTrainerTargetMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast leaves DataBytes null for any dataBytes that is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // GetSignedWord pairs with AddSignedWord; reading with an unsigned getter would not
            // give back negative values.
            TargetWeightKg = parser.GetSignedWord();
        }

        public short TargetWeightKg { get; }

        public override string ToString()
        {
            // Unlike the other messages here, the value follows a semicolon and has no field
            // label.
            return $"{base.ToString()}; {TargetWeightKg}";
        }
    }
}
