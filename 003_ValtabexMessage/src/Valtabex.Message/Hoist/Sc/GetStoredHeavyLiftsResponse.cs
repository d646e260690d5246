/*
 * Builds or reads an SC response holding two unsigned heavy lift counts. One path validates and
 * encodes a caller's array and then assembles the message. The other path decodes two double words
 * from received bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredHeavyLiftsResponse : Message
    {
        private const int HeavyLiftsMaxLength = 2;
        public GetStoredHeavyLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] HeavyLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_HEAVY_LIFTS, TelegramType);
            // Exactly two values are required. {10} or {10, 3, 1} throws, and no count is added.
            if (HeavyLifts.Length != HeavyLiftsMaxLength)
            {
                throw new System.ArgumentException("HeavyLifts has length of " + HeavyLifts.Length + ", the expected length is " + HeavyLiftsMaxLength);
            }
            foreach (var data in HeavyLifts)
            {
                // For {10, 3}, 10 is written before 3, and parsing returns them in that order.
                parser.AddDoubleWord(data);
            }
            this.HeavyLifts = HeavyLifts;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredHeavyLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // A sequence that is not a List<byte> turns into null here.
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            HeavyLifts = parser.GetDoubleWordArray(HeavyLiftsMaxLength).ToArray();
        }
        [Description("2")]
        public uint[] HeavyLifts { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", HeavyLifts: " + string.Join(", ", HeavyLifts);
        }
    }
}
