/*
 * Builds or parses a response telegram whose payload is a single signed word holding a target
 * weight in kilograms. One constructor encodes the value through DataArrayCreator and finalizes it
 * with CreateMessage, while the other decodes received bytes with DataArrayConsumer and does not
 * call CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetTrainerTargetResponse : Message
    {
        public SetTrainerTargetResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            short targetWeightKg)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_TRAINER_TARGET);

            TargetWeightKg = targetWeightKg;

            // The short parameter limits the weight to -32768 to 32767 kg.
            creator.AddSignedWord(targetWeightKg);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public SetTrainerTargetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Reads back the same signed word that the encoding constructor writes with
            // AddSignedWord.
            TargetWeightKg = consumer.GetSignedWord();
        }

        public int TargetWeightKg { get; }

        public override string ToString()
        {
            return $"{base.ToString()}; {TargetWeightKg};";
        }
    }
}
