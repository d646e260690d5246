/*
 * Builds and parses the MPC response with the lift turbo settings: an enabled flag, start and stop
 * limits in grams and in watts, a turbo speed and a toggle delay. The sending constructor writes
 * them in this order: one bool, four double words, two words. It then calls CreateMessage. The
 * payload constructor reads the same sequence back with a DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Hoist.Mpc;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetLiftTurboSettingsResponse : Message
	{
		#region Constructor
		
		public GetLiftTurboSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, Boolean Enabled, UInt32 StartLimitGram, UInt32 StopLimitGram, UInt32 StartLimitWatt, UInt32 StopLimitWatt, UInt16 SpeedMmPerS, UInt16 ToggleDelayMs)
			: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_LIFT_TURBO_SETTINGS, this.TelegramType);
			dataArrayCreator.AddBool(Enabled);
			this.Enabled = Enabled;
			// The four limits are all UInt32 and written back to back: start gram, stop gram,
			// start watt, stop watt. Only the matching call order in the payload constructor keeps
			// them apart, so an exchange of two limits would go unnoticed.
			dataArrayCreator.AddDoubleWord(StartLimitGram);
			this.StartLimitGram = StartLimitGram;
			dataArrayCreator.AddDoubleWord(StopLimitGram);
			this.StopLimitGram = StopLimitGram;
			dataArrayCreator.AddDoubleWord(StartLimitWatt);
			this.StartLimitWatt = StartLimitWatt;
			dataArrayCreator.AddDoubleWord(StopLimitWatt);
			this.StopLimitWatt = StopLimitWatt;
			// Speed and delay are UInt16. A ToggleDelayMs of 500 fits, but nothing above 65535 ms
			// can be expressed.
			dataArrayCreator.AddWord(SpeedMmPerS);
			this.SpeedMmPerS = SpeedMmPerS;
			dataArrayCreator.AddWord(ToggleDelayMs);
			this.ToggleDelayMs = ToggleDelayMs;
			this.DataBytes = dataArrayCreator.DataBytes;
			this.CreateMessage();
		}
		
		#endregion

		#region Construct From Payload
		
		public GetLiftTurboSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
				: base(destinationAddress, sourceAddress)
		{
			this.TelegramType = TelegramType.MpcResponse;
			// The as cast gives null unless dataBytes is a List<byte>, and this constructor does
			// not call CreateMessage.
			this.DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(this.DataBytes, this.TelegramType);
			this.Enabled = dataArrayConsumer.GetBool();
			this.StartLimitGram = dataArrayConsumer.GetDoubleWord();
			this.StopLimitGram = dataArrayConsumer.GetDoubleWord();
			this.StartLimitWatt = dataArrayConsumer.GetDoubleWord();
			this.StopLimitWatt = dataArrayConsumer.GetDoubleWord();
			this.SpeedMmPerS = dataArrayConsumer.GetWord();
			this.ToggleDelayMs = dataArrayConsumer.GetWord();
		}
		
		#endregion

		#region Properties
		
		public Boolean Enabled { get; }
		public UInt32 StartLimitGram { get; }
		public UInt32 StopLimitGram { get; }
		public UInt32 StartLimitWatt { get; }
		public UInt32 StopLimitWatt { get; }
		public UInt16 SpeedMmPerS { get; }
		public UInt16 ToggleDelayMs { get; }
		public override String ToString() { return base.ToString() + ", " + "Enabled: " + this.Enabled + ", " + "StartLimitGram: " + this.StartLimitGram + ", " + "StopLimitGram: " + this.StopLimitGram + ", " + "StartLimitWatt: " + this.StartLimitWatt + ", " + "StopLimitWatt: " + this.StopLimitWatt + ", " + "SpeedMmPerS: " + this.SpeedMmPerS + ", " + "ToggleDelayMs: " + this.ToggleDelayMs;}

		#endregion

	}
}
