/*
 * Builds or reads an SC response that holds one unsigned value, DateTimeSUnix, as a single double
 * word. The building constructor serializes the value and assembles the message. The byte
 * constructor only parses it.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetRtcResponse : Message
    {
        public GetRtcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint DateTimeSUnix) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // TelegramType is set first because the creator is given it along with the message
            // type.
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_RTC, TelegramType);
            parser.AddDoubleWord(DateTimeSUnix);
            this.DateTimeSUnix = DateTimeSUnix;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetRtcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Callers must pass a List<byte>, because the as-cast yields null for other sequences.
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            DateTimeSUnix = parser.GetDoubleWord();
        }
        public uint DateTimeSUnix { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", DateTimeSUnix: " + DateTimeSUnix;
        }
    }
}
