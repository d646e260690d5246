/*
 * Builds and parses the MPC response with the lift's production-test readings: state, load,
 * overload flag, position, two strap flags, motor 1 status and a raw signed scale load. The eight
 * fields are written with a DataArrayCreator and read back with a DataArrayConsumer, using
 * matching Add and Get calls in the same order. Adding, removing or reordering a field therefore
 * has to be done in both constructors at once. Otherwise every later field is read from the wrong
 * bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetLiftProductionTestStatusResponse : Message
	{
		#region Constructor
		
		public GetLiftProductionTestStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, LiftState LiftState, UInt16 LoadWatt, Boolean Overloaded, UInt16 PositionMm, Boolean StrapIsTopSwitchActivated, Boolean StrapIsLoaded, MotorStatus LiftMotor1Status, Int32 ScaleLoadGramRaw)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_LIFT_PRODUCTION_TEST_STATUS, this.TelegramType);
			dataArrayCreator.AddByte((Byte) LiftState);
			this.LiftState = LiftState;
			dataArrayCreator.AddWord(LoadWatt);
			this.LoadWatt = LoadWatt;
			dataArrayCreator.AddBool(Overloaded);
			this.Overloaded = Overloaded;
			dataArrayCreator.AddWord(PositionMm);
			this.PositionMm = PositionMm;
			dataArrayCreator.AddBool(StrapIsTopSwitchActivated);
			this.StrapIsTopSwitchActivated = StrapIsTopSwitchActivated;
			dataArrayCreator.AddBool(StrapIsLoaded);
			this.StrapIsLoaded = StrapIsLoaded;
			dataArrayCreator.AddByte((Byte) LiftMotor1Status);
			this.LiftMotor1Status = LiftMotor1Status;
			// The scale load is the only signed field here. It is written with AddSignedDoubleWord
			// and read with GetSignedDoubleWord, so a negative raw reading such as -150 keeps its
			// sign as an Int32.
			dataArrayCreator.AddSignedDoubleWord(ScaleLoadGramRaw);
			this.ScaleLoadGramRaw = ScaleLoadGramRaw;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetLiftProductionTestStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			// The as cast gives null unless dataBytes is a List<byte>. This constructor does not
			// call CreateMessage.
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			// Both enum fields are rebuilt by casting a byte, which accepts any value, including
			// values with no named LiftState or MotorStatus member.
			this.LiftState = (LiftState) dataArrayConsumer.GetByte();
			this.LoadWatt = dataArrayConsumer.GetWord();
			this.Overloaded = dataArrayConsumer.GetBool();
			this.PositionMm = dataArrayConsumer.GetWord();
			this.StrapIsTopSwitchActivated = dataArrayConsumer.GetBool();
			this.StrapIsLoaded = dataArrayConsumer.GetBool();
			this.LiftMotor1Status = (MotorStatus) dataArrayConsumer.GetByte();
			this.ScaleLoadGramRaw = dataArrayConsumer.GetSignedDoubleWord();
		}
		
		#endregion

		#region Properties
		
		public LiftState LiftState { get; }
		public UInt16 LoadWatt { get; }
		public Boolean Overloaded { get; }
		public UInt16 PositionMm { get; }
		public Boolean StrapIsTopSwitchActivated { get; }
		public Boolean StrapIsLoaded { get; }
		public MotorStatus LiftMotor1Status { get; }
		public Int32 ScaleLoadGramRaw { get; }
		/// <summary>
		/// Each field is appended as "Name: value" after the base text. For example, a load of 120
		/// W with no overload adds ", LoadWatt: 120, Overloaded: False" in the middle of the
		/// string.
		/// </summary>
		public override String ToString() { return base.ToString() + ", " + "LiftState: " + this.LiftState + ", " + "LoadWatt: " + this.LoadWatt + ", " + "Overloaded: " + this.Overloaded + ", " + "PositionMm: " + this.PositionMm + ", " + "StrapIsTopSwitchActivated: " + this.StrapIsTopSwitchActivated + ", " + "StrapIsLoaded: " + this.StrapIsLoaded + ", " + "LiftMotor1Status: " + this.LiftMotor1Status + ", " + "ScaleLoadGramRaw: " + this.ScaleLoadGramRaw;}

		#endregion

	}
}
