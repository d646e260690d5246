/*
 * Carries an SC response holding one unsigned 32-bit tick value. It can be built for sending or
 * read back from received payload bytes. For sending, the value goes through a DataArrayCreator
 * keyed to the get-systick message type, then CreateMessage runs. For receiving, a
 * DataArrayConsumer reads the same single field back.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetSystickResponse : Message
    {
        public GetSystickResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint Systick) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_SYSTICK, TelegramType);
            // The only payload field, so the building and reading constructors must both handle
            // exactly one double word.
            parser.AddDoubleWord(Systick);
            this.Systick = Systick;
            DataBytes = parser.DataBytes;
            // Runs only after DataBytes is assigned; the receiving constructor never calls it.
            CreateMessage();
        }
        public GetSystickResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the single double word that AddDoubleWord wrote on the building side.
            Systick = parser.GetDoubleWord();
        }
        public uint Systick { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", " + $"Systick: {Systick}";
        }
    }
}
