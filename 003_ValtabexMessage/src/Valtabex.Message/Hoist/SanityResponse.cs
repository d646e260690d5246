using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SanityResponse : Message
    {
        public SanityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint modulePresent, uint moduleCurrentError, uint moduleHasError)
            : base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.SanityMessage);
            // Each value is appended as a double word and copied into its property, so ToString
            // reports what was sent.
            dac.AddDoubleWord(modulePresent);
            ModulePresent = modulePresent;
            dac.AddDoubleWord(moduleCurrentError);
            ModuleCurrentError = moduleCurrentError;
            dac.AddDoubleWord(moduleHasError);
            ModuleHasError = moduleHasError;
            DataBytes = dac.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public SanityResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            // The three reads must follow the write order above; if two calls were swapped, their
            // values would be swapped with no error.
            var dac = new DataArrayConsumer(DataBytes);
            ModulePresent = dac.GetDoubleWord();
            ModuleCurrentError = dac.GetDoubleWord();
            ModuleHasError = dac.GetDoubleWord();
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
