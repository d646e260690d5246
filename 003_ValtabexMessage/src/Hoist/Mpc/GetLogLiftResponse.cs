/*
 * Builds or parses the MPC response for one lift log entry, using message type code 0x3E80. The
 * building constructor writes LogId, LogTime, WeightG, AbsDistanceMm and DurationMs as double
 * words, then LogEntryType as one byte. It keeps each value in a get-only property and then calls
 * CreateMessage. The parsing constructor reads the same six fields in the same order from received
 * bytes and does not call CreateMessage. ToString appends every field after the base text.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetLogLiftResponse : Message
    {        
        public GetLogLiftResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LogId, uint LogTime, uint WeightG, uint AbsDistanceMm, uint DurationMs, LogConfigLiftLogType LogEntryType)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // The payload starts from the type code alone; each Add call below appends to it in
            // call order.
            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x3E80, TelegramType);
            dc.AddDoubleWord (LogId);
            this.LogId = LogId;
            dc.AddDoubleWord (LogTime);
            this.LogTime = LogTime;
            dc.AddDoubleWord (WeightG);
            this.WeightG = WeightG;
            dc.AddDoubleWord (AbsDistanceMm);
            this.AbsDistanceMm = AbsDistanceMm;
            dc.AddDoubleWord (DurationMs);
            this.DurationMs = DurationMs;
            // The enum value is cut to its low byte, so 0x1FF would be sent as 0xFF.
            dc.AddByte ((byte) LogEntryType);
            this.LogEntryType = LogEntryType;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetLogLiftResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // A sequence that is not a List<byte> comes through this cast as null.
            base.DataBytes = dataBytes as List <byte>;

            // Reads back the five double words and then the byte, in the order the building
            // constructor writes them.
            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            LogId = dc.GetDoubleWord ();
            LogTime = dc.GetDoubleWord ();
            WeightG = dc.GetDoubleWord ();
            AbsDistanceMm = dc.GetDoubleWord ();
            DurationMs = dc.GetDoubleWord ();
            LogEntryType = (LogConfigLiftLogType) dc.GetByte ();
        }

        public uint LogId
        {
            get;
        }
        
        public uint LogTime
        {
            get;
        }
        
        public uint WeightG
        {
            get;
        }
        
        public uint AbsDistanceMm
        {
            get;
        }
        
        public uint DurationMs
        {
            get;
        }
        
        public LogConfigLiftLogType LogEntryType
        {
            get;
        }

        /// <summary>
        /// The field names in this text follow the payload order.
        /// </summary>
        public override string ToString () => base.ToString () + ", " +
            $"LogId: {LogId}, " +
            $"LogTime: {LogTime}, " +
            $"WeightG: {WeightG}, " +
            $"AbsDistanceMm: {AbsDistanceMm}, " +
            $"DurationMs: {DurationMs}, " +
            $"LogEntryType: {LogEntryType}";
    }
}
