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
    /// 
    /// This message is used to communicate the current 'TotalLifts' value from SC to MPC.
    /// 
    /// If the TotalLifts above can not be stored in MPCs EEPROM, all following event messages will be rejected (except the AddLogErrorMessage, which will cause an endless loop), 
    /// in order to prevent erroneous values to be used.
    /// 
    /// 
    /// 
    /// Length of TotalLifts equals 2
    /// </summary>
    /// <param name="TotalLifts">
    /// Total count of lifts
    /// </param>
	public class SetStoredTotalLiftsMessage : RequestMessage
	{
      	
        /// <summary>
        /// Two 32-bit counts make an 8-byte payload. Both constructors and the Description
        /// attribute depend on this count.
        /// </summary>
        private const int TotalLiftsMaxLength = 2;

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetStoredTotalLiftsResponse);

        public SetStoredTotalLiftsMessage(DestinationAddress destinationAddress, uint[] TotalLifts) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFTS, TelegramType);
            
            // Checked before anything is written, so a wrong length throws with no partial
            // payload. A null array fails on Length with a NullReferenceException.
            if (TotalLifts.Length != TotalLiftsMaxLength)
            {
                throw new ArgumentException("TotalLifts has length of " + TotalLifts.Length + ", the expected length is " + TotalLiftsMaxLength);
            }
            // Written from index 0 upward. The parsing constructor reads them back in the same
            // order.
            foreach (uint lifts in TotalLifts)
            {                
                dataarraycreatorobj.AddDoubleWord(lifts);
            }
            // The caller's array is kept by reference. Later changes alter this property but not
            // the bytes already built.
            this.TotalLifts = TotalLifts;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTotalLiftsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // Callers must pass a List<byte>. Any other sequence type becomes null here.
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // Always reads two double words, whatever length the sender used.
            this.TotalLifts = dataarrayconsumerobj.GetDoubleWordArray(TotalLiftsMaxLength).ToArray();
        }
    

        /// <summary>
        /// Mirrors TotalLiftsMaxLength. Change both together.
        /// </summary>
        [Description ("2")]
        public uint[] TotalLifts { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		"TotalLifts: " + string.Join(", ", TotalLifts);
        }
	}
}
