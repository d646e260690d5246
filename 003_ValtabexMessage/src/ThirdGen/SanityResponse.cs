/*
 * Builds and parses a MESS_SANITY response carrying three double-word values: ModulePresent,
 * ModuleCurrentError and ModuleHasError. The value constructor writes them in that order and calls
 * CreateMessage. The byte constructor reads them back in the same order from received data.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class SanityResponse : Message
    {
        public SanityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint modulePresent, uint moduleCurrentError, uint moduleHasError)
            : base(destinationAddress, sourceAddress)
        {
            // The order of the AddDoubleWord calls is the wire order; swapping two of them would
            // make the byte constructor assign each value to the wrong property.
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SANITY);
            creator.AddDoubleWord(modulePresent);
            ModulePresent = modulePresent;

            creator.AddDoubleWord(moduleCurrentError);
            ModuleCurrentError = moduleCurrentError;

            creator.AddDoubleWord(moduleHasError);
            ModuleHasError = moduleHasError;

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Response;
            // Called last, once DataBytes and TelegramType hold their final values.
            CreateMessage();
        }


        public SanityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // Reads the three double words in write order; unlike the other constructor, this one
            // does not call CreateMessage.
            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            ModulePresent = consumer.GetDoubleWord();
            ModuleCurrentError = consumer.GetDoubleWord();
            ModuleHasError = consumer.GetDoubleWord();
        }

        public uint ModulePresent { get; private set; }
        public uint ModuleCurrentError { get; private set; }
        public uint ModuleHasError { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, ModulePresent: {ModulePresent}, ModuleCurrentError: {ModuleCurrentError}, ModuleHasError: {ModuleHasError}";
        }
    }
}
