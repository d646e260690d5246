/*
 * Builds or parses the SC response carrying TotalLifts as two unsigned 32-bit values. Encoding
 * rejects any array whose length is not two, writes the elements in index order and calls
 * CreateMessage. Decoding reads exactly two double words from a received payload, so both
 * directions depend on the same length constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;
using System.ComponentModel;

namespace Valtabex.Message.Hoist.Sc
{
    /// <summary>
    /// This message is used to communicate the current 'TotalLifts' value from SC to MPC
    /// 
    /// Length of TotalLifts equals 2
    /// </summary>
    /// <param name="TotalLifts">
    /// Total count of lifts
    /// </param>
	public class SetStoredTotalLiftsResponse : Message
	{
      	
        /// <summary>
        /// Shared by the length check and the decode count; the Description attribute on TotalLifts
        /// repeats this value.
        /// </summary>
        private const int TotalLiftsMaxLength = 2;

        public SetStoredTotalLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalLifts)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFTS, TelegramType);
            
            // Empty or longer arrays throw ArgumentException with both lengths in the text, for
            // example "TotalLifts has length of 3, the expected length is 2".
            if (TotalLifts.Length != TotalLiftsMaxLength)
            {
                throw new ArgumentException("TotalLifts has length of " + TotalLifts.Length + ", the expected length is " + TotalLiftsMaxLength);
            }
            // Each element becomes one double word, element 0 first.
            foreach (uint lifts in TotalLifts)
            {                
                dataarraycreatorobj.AddDoubleWord(lifts);
            }
            // Holds a reference to the caller's array, not a copy, so edits after construction
            // reach the property but not the built payload.
            this.TotalLifts = TotalLifts;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTotalLiftsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // The fixed count of two is read regardless of how many bytes dataBytes holds.
            this.TotalLifts = dataarrayconsumerobj.GetDoubleWordArray(TotalLiftsMaxLength).ToArray();
        }
    

        [Description ("2")]
        public uint[] TotalLifts { get; }

        public override string ToString()
        {
            // Renders the two counts separated by a comma, for example "TotalLifts: 5, 7".
            return base.ToString() + ", " +
		"TotalLifts: " + string.Join(", ", TotalLifts);
        }
	}
}
