/*
 * Carries a uint HeavyLift value as a response telegram, either built from that value for sending
 * or read back from received bytes. The sending constructor writes the value as one double word
 * after the message type and then calls CreateMessage. The parsing constructor reads that double
 * word back and does not call CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetHeavyLiftResponse : Message
    {
        public uint HeavyLift { get; private set; }

        public GetHeavyLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint heavyLift)
            : base(destinationAddress, sourceAddress)
        {
            var da = new DataArrayCreator(MessageType.MESS_GET_HEAVY_LIFT);
            da.AddDoubleWord(heavyLift);
            HeavyLift = heavyLift;
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHeavyLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // The as cast keeps the bytes only when a List<byte> is passed; any other sequence
            // type leaves DataBytes null before the consumer reads from it.
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            HeavyLift = dc.GetDoubleWord();
        }

        public override string ToString()
        {
            return string.Format("{0}, HeavyLift: {1}", base.ToString(), HeavyLift);
        }
    }
}
