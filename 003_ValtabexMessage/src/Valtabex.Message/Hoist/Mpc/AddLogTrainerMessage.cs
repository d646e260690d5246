/*
 * Builds and parses the request that asks the MPC side to log a finished trainer operation. The
 * first constructor packs seven values into a payload with DataArrayCreator and calls
 * CreateMessage; the second unpacks a received payload with DataArrayConsumer. The consumer reads
 * by position with no field tags, so both constructors must keep the same field order and widths.
 * DefaultResponse pairs the request with AddLogTrainerResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This event is logged when a trainer operation is finished (too low ‘Start’ battery,  too low ‘End’ battery and end  timeout).
    /// </summary>
    /// <param name="WeightG">
    /// The load weight in grams.
    /// </param>
    /// <param name="DurationS">
    /// The trainer duration in seconds.
    /// </param>
    /// <param name="RemainingTimeS">
    /// Remaining time in seconds.
    /// </param>
    /// <param name="Battery1State">
    /// SC battery state
    /// </param>
    /// <param name="Battery1EndVoltageMv">
    /// Battery end voltage for battery 1 in milli volt
    /// </param>
    /// <param name="Battery2State">
    /// SD battery state
    /// </param>
    /// <param name="Battery2EndVoltageMv">
    /// Battery end voltage for battery 2 in milli volt
    /// </param>
	public class AddLogTrainerMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(AddLogTrainerResponse);

        /// <summary>
        /// Field order in the payload is WeightG as a double word, then DurationS and
        /// RemainingTimeS as words, then for each battery a state byte followed by its end voltage
        /// word; the widths follow the parameter types uint, ushort and the enum cast to byte.
        /// </summary>
        public AddLogTrainerMessage(DestinationAddress destinationAddress, uint WeightG, ushort DurationS, ushort RemainingTimeS, BatteryState Battery1State, ushort Battery1EndVoltageMv, BatteryState Battery2State, ushort Battery2EndVoltageMv) 
                                            : base(destinationAddress)
        {
            // TelegramType must be set before the creator is built because it is passed into
            // DataArrayCreator together with the message type.
            TelegramType = TelegramType.MpcRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_TRAINER, TelegramType);
            
            dataarraycreatorobj.AddDoubleWord(WeightG);
            this.WeightG = WeightG;

            dataarraycreatorobj.AddWord(DurationS);
            this.DurationS = DurationS;

            dataarraycreatorobj.AddWord(RemainingTimeS);
            this.RemainingTimeS = RemainingTimeS;

            // The enum is written as a single byte, so every state code sent here has to fit in
            // one byte.
            dataarraycreatorobj.AddByte((byte)Battery1State);
            this.Battery1State = Battery1State;

            dataarraycreatorobj.AddWord(Battery1EndVoltageMv);
            this.Battery1EndVoltageMv = Battery1EndVoltageMv;

            dataarraycreatorobj.AddByte((byte)Battery2State);
            this.Battery2State = Battery2State;

            dataarraycreatorobj.AddWord(Battery2EndVoltageMv);
            this.Battery2EndVoltageMv = Battery2EndVoltageMv;

            // The payload goes into DataBytes only after every field has been added, and
            // CreateMessage is called after that; the decoding constructor below does not call
            // CreateMessage.
            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Reads a received payload back in exactly the order the first constructor wrote it.
        /// </summary>
        public AddLogTrainerMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            // The as-cast keeps the list only when dataBytes is a List<byte>; any other sequence
            // leaves DataBytes null, so callers pass a List<byte>.
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            this.WeightG = dataarrayconsumerobj.GetDoubleWord();
            this.DurationS = dataarrayconsumerobj.GetWord();
            this.RemainingTimeS = dataarrayconsumerobj.GetWord();
            // The byte is cast to BatteryState without a range check, so an unknown code becomes
            // an unnamed enum value that ToString prints as a number.
            this.Battery1State = (BatteryState)dataarrayconsumerobj.GetByte();
            this.Battery1EndVoltageMv = dataarrayconsumerobj.GetWord();
            this.Battery2State = (BatteryState)dataarrayconsumerobj.GetByte();
            this.Battery2EndVoltageMv = dataarrayconsumerobj.GetWord();
        }
    

        public uint WeightG { get; }

        public ushort DurationS { get; }

        public ushort RemainingTimeS { get; }

        public BatteryState Battery1State { get; }

        public ushort Battery1EndVoltageMv { get; }

        public BatteryState Battery2State { get; }

        public ushort Battery2EndVoltageMv { get; }

        /// <summary>
        /// Appends each field as "Name: value" to the base text; for example WeightG 1500 and
        /// DurationS 60 render as "WeightG: 1500, DurationS: 60, " followed by the remaining
        /// fields.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("WeightG: {0}, ", WeightG) +
		string.Format("DurationS: {0}, ", DurationS) +
		string.Format("RemainingTimeS: {0}, ", RemainingTimeS) +
		string.Format("Battery1State: {0}, ", Battery1State) +
		string.Format("Battery1EndVoltageMv: {0}, ", Battery1EndVoltageMv) +
		string.Format("Battery2State: {0}, ", Battery2State) +
		string.Format("Battery2EndVoltageMv: {0}", Battery2EndVoltageMv);
        }
	}
}
