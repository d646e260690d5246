/*
 * Carries an SC response with a fixed pair of unsigned 32-bit stored total lift counts. The
 * building constructor requires an array of exactly two elements, writes each as a double word
 * through a DataArrayCreator, then calls CreateMessage. The receiving constructor reads two double
 * words back with a DataArrayConsumer and copies them into an array.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredTotalLiftsResponse : Message
    {
        /// <summary>
        /// The length check below demands exactly two elements, not at most two.
        /// </summary>
        private const int TotalLiftsMaxLength = 2;
        public GetStoredTotalLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalLifts) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFTS, TelegramType);
            // A one-element array throws with the text "TotalLifts has length of 1, the expected
            // length is 2" before any element is written.
            if (TotalLifts.Length != TotalLiftsMaxLength)
            {
                throw new System.ArgumentException("TotalLifts has length of " + TotalLifts.Length + ", the expected length is " + TotalLiftsMaxLength);
            }
            // The elements go on the wire in index order.
            foreach (var data in TotalLifts)
            {
                parser.AddDoubleWord(data);
            }
            // Stores the caller's array itself, so the caller's later writes are visible here.
            this.TotalLifts = TotalLifts;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredTotalLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads the same two double words the building constructor wrote; the literal matches
            // TotalLiftsMaxLength.
            TotalLifts = parser.GetDoubleWordArray(2).ToArray();
        }
        /// <summary>
        /// The attribute states the element count, 2, as a string.
        /// </summary>
        [Description("2")]
        public uint[] TotalLifts { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", TotalLifts: " + string.Join(", ", TotalLifts);
        }
    }
}
