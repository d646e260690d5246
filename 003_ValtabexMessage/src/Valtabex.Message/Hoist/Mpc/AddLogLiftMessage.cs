using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This event is logged when an end-to-end hiab operation is completed. The units for each variable stored in the log: 
    /// WeightG=[g], AbsDistanceMm=[mm], DurationMs=[ms], LogEntryType={0:Lift, 1:Verify, 2:Move}
    /// </summary>
    /// <param name="WeightG">
    /// The load weight in grams.
    /// </param>
    /// <param name="AbsDistanceMm">
    /// ir is the sum of all hoist strokes during lift.
    /// </param>
    /// <param name="DurationMs">
    /// The lift duration. Note that duration is calculated from first non zero weight
    /// Lift was much slower than expect (>120%)
    /// </param>
    /// <param name="LogEntryType">
    /// The type of lift being logged: Lift, Verify, Move
    /// </param>
	public class AddLogLiftMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(AddLogLiftResponse);

        public AddLogLiftMessage(DestinationAddress destinationAddress, uint WeightG, uint AbsDistanceMm, uint DurationMs, LogConfigLiftLogType LogEntryType) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_LIFT, TelegramType);
            
            dataarraycreatorobj.AddDoubleWord(WeightG);
            this.WeightG = WeightG;

            dataarraycreatorobj.AddDoubleWord(AbsDistanceMm);
            this.AbsDistanceMm = AbsDistanceMm;

            dataarraycreatorobj.AddDoubleWord(DurationMs);
            this.DurationMs = DurationMs;

            dataarraycreatorobj.AddByte((byte)LogEntryType);
            this.LogEntryType = LogEntryType;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public AddLogLiftMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            this.WeightG = dataarrayconsumerobj.GetDoubleWord();
            this.AbsDistanceMm = dataarrayconsumerobj.GetDoubleWord();
            this.DurationMs = dataarrayconsumerobj.GetDoubleWord();
            this.LogEntryType = (LogConfigLiftLogType)dataarrayconsumerobj.GetByte();
        }
    

        public uint WeightG { get; }

        public uint AbsDistanceMm { get; }

        public uint DurationMs { get; }

        public LogConfigLiftLogType LogEntryType { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("WeightG: {0}, ", WeightG) +
		string.Format("AbsDistanceMm: {0}, ", AbsDistanceMm) +
		string.Format("DurationMs: {0}, ", DurationMs) +
		string.Format("LogEntryType: {0}", LogEntryType);
        }
	}
}
