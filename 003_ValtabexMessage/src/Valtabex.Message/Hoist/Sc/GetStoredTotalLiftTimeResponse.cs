/*
 * Carries an SC response with a fixed pair of unsigned 32-bit stored total lift times. The
 * building constructor rejects arrays whose length is not exactly two, writes each element as a
 * double word through a DataArrayCreator, then calls CreateMessage. The receiving constructor
 * reads two double words back with a DataArrayConsumer into a new array.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
namespace Valtabex.Message.Hoist.Sc
{
    public class GetStoredTotalLiftTimeResponse : Message
    {
        /// <summary>
        /// Despite the name, the check below requires exactly this length, not at most this length.
        /// </summary>
        private const int TotalLiftTimeSMaxLength = 2;
        public GetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalLiftTimeS) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var parser = new DataArrayCreator(Enums.MessageType.SC_MESSAGE_GET_STORED_TOTAL_LIFT_TIME, TelegramType);
            // An array of length 3 throws with the text "TotalLiftTimeS has length of 3, the
            // expected length is 2"; no bytes have been added at that point.
            if (TotalLiftTimeS.Length != TotalLiftTimeSMaxLength)
            {
                throw new System.ArgumentException("TotalLiftTimeS has length of " + TotalLiftTimeS.Length + ", the expected length is " + TotalLiftTimeSMaxLength);
            }
            // Elements are written in array order, so index 0 comes first on the wire.
            foreach (var data in TotalLiftTimeS)
            {
                parser.AddDoubleWord(data);
            }
            // Keeps the caller's array reference; later changes to it show through this property.
            this.TotalLiftTimeS = TotalLiftTimeS;
            DataBytes = parser.DataBytes;
            CreateMessage();
        }
        public GetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // The literal 2 matches TotalLiftTimeSMaxLength and the count written by the building
            // constructor.
            TotalLiftTimeS = parser.GetDoubleWordArray(2).ToArray();
        }
        /// <summary>
        /// The attribute records the element count of 2 as text.
        /// </summary>
        [Description("2")]
        public uint[] TotalLiftTimeS { get; }
        public override string ToString()
        {
            return base.ToString()
            + ", TotalLiftTimeS: " + string.Join(", ", TotalLiftTimeS);
        }
    }
}
