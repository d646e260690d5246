/*
 * Builds and parses the SC battery status response, whose payload is three fixed-length arrays of
 * two entries each: BatteryState values as bytes, voltages as words and Adc readings as double
 * words. The value constructor checks each array length against its constant before appending it,
 * so a wrong-sized array throws ArgumentException. The byte constructor reads exactly two entries
 * of each kind in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
	public class GetBatteryStatusResponse : Message
	{
		/// <summary>
		/// Each array must hold exactly this many entries; the Description("2") attributes on the
		/// properties repeat these counts.
		/// </summary>
		private const int StateMaxLength = 2;
		private const int VoltageMvMaxLength = 2;
		private const int AdcMaxLength = 2;

		public GetBatteryStatusResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.Sc.BatteryState[] State, ushort[] VoltageMv, uint[] Adc) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			var DataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_GET_BATTERY_STATUS, TelegramType);
			
			// Example: a State of three entries throws here, before VoltageMv or Adc is checked.
			if (State.Length != StateMaxLength)
				throw new ArgumentException($"State has length of {State.Length}, the expected length is {StateMaxLength}");
			// Each state goes on the wire as its enum value cast to one byte.
			foreach (var Item in State)
				DataArrayCreator.AddByte((byte)Item);
			this.State = State;
			
			if (VoltageMv.Length != VoltageMvMaxLength)
				throw new ArgumentException($"VoltageMv has length of {VoltageMv.Length}, the expected length is {VoltageMvMaxLength}");
			foreach (var Item in VoltageMv)
				DataArrayCreator.AddWord(Item);
			this.VoltageMv = VoltageMv;
			
			if (Adc.Length != AdcMaxLength)
				throw new ArgumentException($"Adc has length of {Adc.Length}, the expected length is {AdcMaxLength}");
			foreach (var Item in Adc)
				DataArrayCreator.AddDoubleWord(Item);
			this.Adc = Adc;
			
			DataBytes = DataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetBatteryStatusResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = Valtabex.Message.Enums.TelegramType.ScResponse;
			
			DataBytes = dataBytes as List<byte>;
			var DataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			
			// Two raw bytes are read and each is cast to BatteryState.
			State = DataArrayConsumer.GetByteArray(StateMaxLength).ToArray().Select((i) => (Valtabex.Message.Enums.Sc.BatteryState)i).ToArray();
			// Reads mirror the write order: two words after the states, then two double words.
			VoltageMv = DataArrayConsumer.GetWordArray(VoltageMvMaxLength).ToArray();
			Adc = DataArrayConsumer.GetDoubleWordArray(AdcMaxLength).ToArray();
		}
		
		[Description("2")]
		public Valtabex.Message.Enums.Sc.BatteryState[] State { get; }
		
		[Description("2")]
		public ushort[] VoltageMv { get; }
		
		[Description("2")]
		public uint[] Adc { get; }
		
		public override String ToString()
		{
			return base.ToString() + ", " + $"State: {String.Join<Valtabex.Message.Enums.Sc.BatteryState>(", ", State)}, " + $"VoltageMv: {String.Join<ushort>(", ", VoltageMv)}, " + $"Adc: {String.Join<uint>(", ", Adc)}";
		}
	}
}
