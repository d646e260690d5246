/*
 * Builds or reads an SC response carrying two unsigned normalized lift counts. Building enforces
 * the count, writes the values as double words, stores them and assembles the message. Parsing
 * reads the same two double words from received bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredNormalizedLiftsResponse : Message
    {
        /// <summary>
        /// This is the count for both the length check and GetDoubleWordArray, and the Description
        /// attribute repeats it as "2".
        /// </summary>
        private const int NormalizedLiftsMaxLength = 2;
        public GetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] NormalizedLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_NORMALIZED_LIFTS, TelegramType);
            // The check runs after the creator is made but before anything is added, so a bad
            // length leaves no partial payload.
            if (NormalizedLifts.Length != NormalizedLiftsMaxLength)
            {
                throw new System.ArgumentException("NormalizedLifts has length of " + NormalizedLifts.Length + ", the expected length is " + NormalizedLiftsMaxLength);
            }
            foreach (var data in NormalizedLifts)
            {
                parser.AddDoubleWord(data);
            }
            this.NormalizedLifts = NormalizedLifts;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredNormalizedLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Only a List<byte> passes the as-cast; anything else yields null.
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            NormalizedLifts = parser.GetDoubleWordArray(NormalizedLiftsMaxLength).ToArray();
        }
        [Description("2")]
        public uint[] NormalizedLifts { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", NormalizedLifts: " + string.Join(", ", NormalizedLifts);
        }
    }
}
