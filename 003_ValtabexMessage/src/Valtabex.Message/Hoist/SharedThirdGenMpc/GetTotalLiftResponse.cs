/*
 * Carries the lift count that answers GetTotalLiftMessage, sent as one unsigned double word after
 * the MESS_GET_TOTAL_LIFT type. One constructor encodes a given count and finalizes the frame with
 * CreateMessage. The other reads the count back from received bytes with DataArrayConsumer. Both
 * set TelegramType to Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetTotalLiftResponse : Message
    {
        public GetTotalLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            uint liftCount)
            : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_GET_TOTAL_LIFT);

            // The encoded value and LiftCount come from the same argument, so ToString shows
            // exactly what was written.
            creator.AddDoubleWord(liftCount);
            LiftCount = liftCount;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetTotalLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // The double word must be the first data value, matching the single AddDoubleWord in
            // the other constructor.
            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            LiftCount = consumer.GetDoubleWord();
        }

        public uint LiftCount { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(LiftCount)}: {LiftCount}";
        }
    }
}
