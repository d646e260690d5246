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
    /// This message is used to communicate the current 'TotalLiftTimeS' value from SC to MPC.
    /// 
    /// If the TotalLiftTimeS above can not be stored in MPCs EEPROM, all following event messages will be rejected (except the AddLogErrorMessage, which will cause an endless loop), 
    /// in order to prevent erroneous values to be used.
    /// 
    /// 
    /// 
    /// Length of TotalLiftTimeS equals 2
    /// </summary>
    /// <param name="TotalLiftTimeS">
    /// Total lift time in seconds
    /// </param>
	public class SetStoredTotalLiftTimeMessage : RequestMessage
	{
      	
        /// <summary>
        /// Two 32-bit values make an 8-byte payload. Both constructors and the Description
        /// attribute depend on this count.
        /// </summary>
        private const int TotalLiftTimeSMaxLength = 2;

        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetStoredTotalLiftTimeResponse);

        public SetStoredTotalLiftTimeMessage(DestinationAddress destinationAddress, uint[] TotalLiftTimeS) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TOTAL_LIFT_TIME, TelegramType);
            
            // Checked before anything is written, so a wrong length throws with no partial
            // payload. A null array fails on Length with a NullReferenceException instead.
            if (TotalLiftTimeS.Length != TotalLiftTimeSMaxLength)
            {
                throw new ArgumentException("TotalLiftTimeS has length of " + TotalLiftTimeS.Length + ", the expected length is " + TotalLiftTimeSMaxLength);
            }
            // Written from index 0 upward. The parsing constructor reads them back in the same
            // order.
            foreach (uint liftTimeS in TotalLiftTimeS)
            {                
                dataarraycreatorobj.AddDoubleWord(liftTimeS);
            }
            // The caller's array is kept by reference. Changing it later alters this property but
            // not the bytes already built.
            this.TotalLiftTimeS = TotalLiftTimeS;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTotalLiftTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // Always reads two double words, whatever length the sender used.
            this.TotalLiftTimeS = dataarrayconsumerobj.GetDoubleWordArray(TotalLiftTimeSMaxLength).ToArray();
        }
    

        /// <summary>
        /// Mirrors TotalLiftTimeSMaxLength. Change both together.
        /// </summary>
        [Description ("2")]
        public uint[] TotalLiftTimeS { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		"TotalLiftTimeS: " + string.Join(", ", TotalLiftTimeS);
        }
	}
}
