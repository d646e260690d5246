/*
 * Builds and parses the MPC response with the lift's full status. It holds the state, the load in
 * watts, two 32-bit gram loads, an overload flag, the position, and seven bool flags for tacho,
 * direction, turbo, strap and lift-motor states. The sending constructor appends all thirteen
 * fields to a DataArrayCreator and calls CreateMessage. The payload constructor reads them back
 * with a DataArrayConsumer. The two field lists mirror each other call for call, and that matching
 * order is what ties each value to its bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetLiftStatusResponse : Message
	{
		#region Constructor
		
		public GetLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, LiftState LiftState, UInt16 LoadWatt, UInt32 LoadGramFromWatt, UInt32 LoadGram, Boolean Overloaded, UInt16 PositionMm, Boolean TachoStuck, Boolean WrongDirectionDetected, Boolean TurboCanActivate, Boolean TurboMustAbort, Boolean StrapIsTopSwitchActivated, Boolean StrapIsLoaded, Boolean AllLiftMotorsActive)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_LIFT_STATUS, this.TelegramType);
			dataArrayCreator.AddByte((Byte) LiftState);
			this.LiftState = LiftState;
			dataArrayCreator.AddWord(LoadWatt);
			this.LoadWatt = LoadWatt;
			// LoadGramFromWatt and LoadGram are both 32-bit and sit next to each other. Swapping
			// the two Add calls without swapping the two Get calls would exchange the values
			// without any error.
			dataArrayCreator.AddDoubleWord(LoadGramFromWatt);
			this.LoadGramFromWatt = LoadGramFromWatt;
			dataArrayCreator.AddDoubleWord(LoadGram);
			this.LoadGram = LoadGram;
			dataArrayCreator.AddBool(Overloaded);
			this.Overloaded = Overloaded;
			dataArrayCreator.AddWord(PositionMm);
			this.PositionMm = PositionMm;
			// From here, seven bools follow in a row, and each is read with GetBool in the same
			// sequence. Their order must match the payload constructor exactly, because a mismatch
			// gives wrong flags with no error.
			dataArrayCreator.AddBool(TachoStuck);
			this.TachoStuck = TachoStuck;
			dataArrayCreator.AddBool(WrongDirectionDetected);
			this.WrongDirectionDetected = WrongDirectionDetected;
			dataArrayCreator.AddBool(TurboCanActivate);
			this.TurboCanActivate = TurboCanActivate;
			dataArrayCreator.AddBool(TurboMustAbort);
			this.TurboMustAbort = TurboMustAbort;
			dataArrayCreator.AddBool(StrapIsTopSwitchActivated);
			this.StrapIsTopSwitchActivated = StrapIsTopSwitchActivated;
			dataArrayCreator.AddBool(StrapIsLoaded);
			this.StrapIsLoaded = StrapIsLoaded;
			dataArrayCreator.AddBool(AllLiftMotorsActive);
			this.AllLiftMotorsActive = AllLiftMotorsActive;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetLiftStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			// The as cast gives null unless dataBytes is a List<byte>. CreateMessage is not
			// called, so the payload is kept as received.
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			// Casting the byte to LiftState accepts any value, including values with no named
			// member.
			this.LiftState = (LiftState) dataArrayConsumer.GetByte();
			this.LoadWatt = dataArrayConsumer.GetWord();
			this.LoadGramFromWatt = dataArrayConsumer.GetDoubleWord();
			this.LoadGram = dataArrayConsumer.GetDoubleWord();
			this.Overloaded = dataArrayConsumer.GetBool();
			this.PositionMm = dataArrayConsumer.GetWord();
			this.TachoStuck = dataArrayConsumer.GetBool();
			this.WrongDirectionDetected = dataArrayConsumer.GetBool();
			this.TurboCanActivate = dataArrayConsumer.GetBool();
			this.TurboMustAbort = dataArrayConsumer.GetBool();
			this.StrapIsTopSwitchActivated = dataArrayConsumer.GetBool();
			this.StrapIsLoaded = dataArrayConsumer.GetBool();
			this.AllLiftMotorsActive = dataArrayConsumer.GetBool();
		}
		
		#endregion

		#region Properties
		
		public LiftState LiftState { get; }
		public UInt16 LoadWatt { get; }
		public UInt32 LoadGramFromWatt { get; }
		public UInt32 LoadGram { get; }
		public Boolean Overloaded { get; }
		public UInt16 PositionMm { get; }
		public Boolean TachoStuck { get; }
		public Boolean WrongDirectionDetected { get; }
		public Boolean TurboCanActivate { get; }
		public Boolean TurboMustAbort { get; }
		public Boolean StrapIsTopSwitchActivated { get; }
		public Boolean StrapIsLoaded { get; }
		public Boolean AllLiftMotorsActive { get; }
		/// <summary>
		/// Lists all thirteen fields in wire order. For example, a load of 300 W and a position of
		/// 1200 appear as ", LoadWatt: 300" and ", PositionMm: 1200", and each flag prints as True
		/// or False.
		/// </summary>
		public override String ToString() { return base.ToString() + ", " + "LiftState: " + this.LiftState + ", " + "LoadWatt: " + this.LoadWatt + ", " + "LoadGramFromWatt: " + this.LoadGramFromWatt + ", " + "LoadGram: " + this.LoadGram + ", " + "Overloaded: " + this.Overloaded + ", " + "PositionMm: " + this.PositionMm + ", " + "TachoStuck: " + this.TachoStuck + ", " + "WrongDirectionDetected: " + this.WrongDirectionDetected + ", " + "TurboCanActivate: " + this.TurboCanActivate + ", " + "TurboMustAbort: " + this.TurboMustAbort + ", " + "StrapIsTopSwitchActivated: " + this.StrapIsTopSwitchActivated + ", " + "StrapIsLoaded: " + this.StrapIsLoaded + ", " + "AllLiftMotorsActive: " + this.AllLiftMotorsActive;}

		#endregion

	}
}
