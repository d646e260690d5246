/*
 * Builds or parses the MPC response to the trainer log request, under the same type code 0x3E89
 * that GetLogTrainerMessage uses. The payload holds LogId, LogTime and WeightG as double words,
 * DurationS and RemainingTimeS as words, and then a state byte and an end-voltage word for each of
 * two batteries. The building constructor writes these in that order and then calls CreateMessage.
 * The parsing constructor reads them back in the same order, so the two battery groups must stay
 * byte, word, byte, word in both. ToString lists all nine fields.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetLogTrainerResponse : Message
    {        
        public GetLogTrainerResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, uint LogId, uint LogTime, uint WeightG, ushort DurationS, ushort RemainingTimeS, BatteryState Battery1State, ushort Battery1EndVoltageMv, BatteryState Battery2State, ushort Battery2EndVoltageMv)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x3E89, TelegramType);
            dc.AddDoubleWord (LogId);
            this.LogId = LogId;
            dc.AddDoubleWord (LogTime);
            this.LogTime = LogTime;
            dc.AddDoubleWord (WeightG);
            this.WeightG = WeightG;
            dc.AddWord (DurationS);
            this.DurationS = DurationS;
            dc.AddWord (RemainingTimeS);
            this.RemainingTimeS = RemainingTimeS;
            // The battery state is cut to one byte; an enum value of 258 would be sent as 2.
            dc.AddByte ((byte) Battery1State);
            this.Battery1State = Battery1State;
            // The word carrying battery 1's voltage comes right after its state byte, before
            // anything for battery 2.
            dc.AddWord (Battery1EndVoltageMv);
            this.Battery1EndVoltageMv = Battery1EndVoltageMv;
            dc.AddByte ((byte) Battery2State);
            this.Battery2State = Battery2State;
            dc.AddWord (Battery2EndVoltageMv);
            this.Battery2EndVoltageMv = Battery2EndVoltageMv;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetLogTrainerResponse (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // This cast gives null when the received sequence is not a List<byte>.
            base.DataBytes = dataBytes as List <byte>;

            // Every later Get depends on the earlier ones having taken the right widths; reading
            // DurationS as a double word, for instance, would misread all the fields after it.
            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            LogId = dc.GetDoubleWord ();
            LogTime = dc.GetDoubleWord ();
            WeightG = dc.GetDoubleWord ();
            DurationS = dc.GetWord ();
            RemainingTimeS = dc.GetWord ();
            Battery1State = (BatteryState) dc.GetByte ();
            Battery1EndVoltageMv = dc.GetWord ();
            Battery2State = (BatteryState) dc.GetByte ();
            Battery2EndVoltageMv = dc.GetWord ();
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
        
        public ushort DurationS
        {
            get;
        }
        
        public ushort RemainingTimeS
        {
            get;
        }
        
        public BatteryState Battery1State
        {
            get;
        }
        
        public ushort Battery1EndVoltageMv
        {
            get;
        }
        
        public BatteryState Battery2State
        {
            get;
        }
        
        public ushort Battery2EndVoltageMv
        {
            get;
        }

        /// <summary>
        /// Battery fields appear in the text in payload order, battery 1 before battery 2.
        /// </summary>
        public override string ToString () => base.ToString () + ", " +
            $"LogId: {LogId}, " +
            $"LogTime: {LogTime}, " +
            $"WeightG: {WeightG}, " +
            $"DurationS: {DurationS}, " +
            $"RemainingTimeS: {RemainingTimeS}, " +
            $"Battery1State: {Battery1State}, " +
            $"Battery1EndVoltageMv: {Battery1EndVoltageMv}, " +
            $"Battery2State: {Battery2State}, " +
            $"Battery2EndVoltageMv: {Battery2EndVoltageMv}";
    }
}
