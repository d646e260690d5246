/*
 * Builds or reads an SC response with one signed value, Tacho, as a signed double word. Building
 * encodes the value and assembles the message. Parsing decodes the value from received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredTachoPositionResponse : Message
    {
        public GetStoredTachoPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int Tacho) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_TACHO_POSITION, TelegramType);
            // The signed variant is used so negative values such as -120 keep their sign, and
            // GetSignedDoubleWord reads them back the same way.
            parser.AddSignedDoubleWord(Tacho);
            this.Tacho = Tacho;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredTachoPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Callers must pass a List<byte>; other sequence types leave DataBytes null.
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            Tacho = parser.GetSignedDoubleWord();
        }
        public int Tacho { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", Tacho: " + Tacho;
        }
    }
}
