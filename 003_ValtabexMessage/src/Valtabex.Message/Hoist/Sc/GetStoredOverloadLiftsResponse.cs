/*
 * Builds or reads an SC response with two unsigned overload lift counts. Outgoing arrays are
 * length-checked and written as consecutive double words before message assembly. Incoming bytes
 * are parsed into a two-element array.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredOverloadLiftsResponse : Message
    {
        private const int OverloadLiftsMaxLength = 2;
        public GetStoredOverloadLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] OverloadLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_OVERLOAD_LIFTS, TelegramType);
            // An empty array throws "OverloadLifts has length of 0, the expected length is 2".
            if (OverloadLifts.Length != OverloadLiftsMaxLength)
            {
                throw new System.ArgumentException("OverloadLifts has length of " + OverloadLifts.Length + ", the expected length is " + OverloadLiftsMaxLength);
            }
            foreach (var data in OverloadLifts)
            {
                parser.AddDoubleWord(data);
            }
            // The property is set only after every value has been written, so a thrown check
            // leaves it unset.
            this.OverloadLifts = OverloadLifts;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredOverloadLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // If the sequence is not a List<byte>, DataBytes becomes null.
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            OverloadLifts = parser.GetDoubleWordArray(OverloadLiftsMaxLength).ToArray();
        }
        [Description("2")]
        public uint[] OverloadLifts { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", OverloadLifts: " + string.Join(", ", OverloadLifts);
        }
    }
}
