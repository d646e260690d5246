/*
 * Builds or reads the reply to a trainer-target request that carries one signed target weight in
 * kilograms. The sending constructor writes it as a signed word under MessageType.SetTrainerTarget
 * and calls CreateMessage. The parsing constructor reads one signed word back into the same
 * property. ToString appends the bare number after the base text.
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
    public class SetTrainerTargetResponse : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetTrainerTargetResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            short targetWeightKg) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetTrainerTarget);
            // The short is widened into the int property, which keeps its sign, so -5 stays -5.
            TargetWeightKg = targetWeightKg;
            // Because AddSignedWord is given a short, a target sent from here is limited to -32768
            // through 32767 kg.
            dataCreator.AddSignedWord(targetWeightKg);
            DataBytes = dataCreator.DataBytes;
            TelegramType = TelegramType.Response;
            //
            // Create message
            //
            CreateMessage();

        }


        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        public SetTrainerTargetResponse(DestinationAddress destinationAddress, 
                            SourceAddress sourceAddress, 
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // Only one signed word is read, matching the single field written by the sending
            // constructor.
            TargetWeightKg = parser.GetSignedWord();
        }

        public int TargetWeightKg { get; }

        public override string ToString()
        {
            // The value is appended without a label and followed by a semicolon, so a target of
            // 120 gives the base text plus "; 120;".
            return $"{base.ToString()}; {TargetWeightKg};";
        }
    }
}
