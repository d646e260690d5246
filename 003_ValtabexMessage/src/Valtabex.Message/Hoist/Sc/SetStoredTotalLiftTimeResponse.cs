/*
 * Builds or parses the SC response that carries TotalLiftTimeS as exactly two unsigned 32-bit
 * values. The building constructor checks the length, writes each element in index order and then
 * calls CreateMessage. The parsing constructor reads back a fixed count of two double words. One
 * length constant serves both paths, so changing it changes the payload size in both.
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
    /// This message is used to communicate the current 'TotalLiftTimeS' value from SC to MPC
    /// 
    /// Length of TotalLiftTimeS equals 2
    /// </summary>
    /// <param name="TotalLiftTimeS">
    /// Total lift time in seconds
    /// </param>
	public class SetStoredTotalLiftTimeResponse : Message
	{
      	
        /// <summary>
        /// Used both to reject a wrong-length array and as the count read back; the Description
        /// attribute on the property carries the same number and should stay equal to it.
        /// </summary>
        private const int TotalLiftTimeSMaxLength = 2;

        public SetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint[] TotalLiftTimeS)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME, TelegramType);
            
            // An array of length 1 or 3 throws ArgumentException before anything is stored; a null
            // array fails at the Length access instead.
            if (TotalLiftTimeS.Length != TotalLiftTimeSMaxLength)
            {
                throw new ArgumentException("TotalLiftTimeS has length of " + TotalLiftTimeS.Length + ", the expected length is " + TotalLiftTimeSMaxLength);
            }
            // For {100, 200} the payload holds the double word 100 followed by 200, index 0 first.
            foreach (uint liftTimeS in TotalLiftTimeS)
            {                
                dataarraycreatorobj.AddDoubleWord(liftTimeS);
            }
            // The caller's array itself is stored, so later changes to it show in the property but
            // not in the DataBytes already built.
            this.TotalLiftTimeS = TotalLiftTimeS;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTotalLiftTimeResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // GetDoubleWordArray is asked for exactly two values; ToArray turns its result into
            // the array the property exposes.
            this.TotalLiftTimeS = dataarrayconsumerobj.GetDoubleWordArray(TotalLiftTimeSMaxLength).ToArray();
        }
    

        [Description ("2")]
        public uint[] TotalLiftTimeS { get; }

        public override string ToString()
        {
            // string.Join lists the elements in order, for example "TotalLiftTimeS: 100, 200".
            return base.ToString() + ", " +
		"TotalLiftTimeS: " + string.Join(", ", TotalLiftTimeS);
        }
	}
}
